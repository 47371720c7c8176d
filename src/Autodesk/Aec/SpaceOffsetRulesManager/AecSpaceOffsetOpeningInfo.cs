/*
 * Holds the result of an opening rule: an opening offset type and a numeric value. The value
 * defaults to 0.0 when only the type is supplied.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public class AecSpaceOffsetOpeningInfo
    {
        private AecSpaceOffsetOpeningType _type;
        private double _value;

        public AecSpaceOffsetOpeningInfo(AecSpaceOffsetOpeningType type, double value)
        {
            _type = type;
            _value = value;
        }

        public AecSpaceOffsetOpeningInfo(AecSpaceOffsetOpeningType type)
        {
            _type = type;
            _value = 0.0;
        }

        public AecSpaceOffsetOpeningType OffsetType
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
