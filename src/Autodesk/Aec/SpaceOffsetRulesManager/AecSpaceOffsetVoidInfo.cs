/*
 * Holds the result of a void rule: a void offset type and a numeric value. The value is 0.0 when
 * only the type is given.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public class AecSpaceOffsetVoidInfo
    {
        private AecSpaceOffsetVoidType _type;
        private double _value;

        public AecSpaceOffsetVoidInfo(AecSpaceOffsetVoidType type, double value)
        {
            _type = type;
            _value = value;
        }

        public AecSpaceOffsetVoidInfo(AecSpaceOffsetVoidType type)
        {
            _type = type;
            _value = 0.0;
        }

        public AecSpaceOffsetVoidType OffsetType
        {
            get { return _type; }
            set { _type = value; }
        }

        public double OffsetValue
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
