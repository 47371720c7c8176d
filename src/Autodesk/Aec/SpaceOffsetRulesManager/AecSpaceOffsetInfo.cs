/*
 * Holds the result of a bounding rule: an offset type and a numeric value. The value is 0.0 when
 * only a type is given.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public class AecSpaceOffsetInfo
    {
        private AecSpaceOffsetType _type;
        private double _value;

        public AecSpaceOffsetInfo(AecSpaceOffsetType type, double value)
        {
            _type = type;
            _value = value;
        }

        public AecSpaceOffsetInfo(AecSpaceOffsetType type)
        {
            _type = type;
            _value = 0.0;
        }

        public AecSpaceOffsetType OffsetType
        {
            get { return _type; }
            set { _type = value; }
        }

        public double OffsetValue
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Shared ready-made results for the plain offset types. Their properties are settable, so
        /// a change to one of them is seen wherever that same instance is used.
        /// </summary>
        public static AecSpaceOffsetInfo kNoChange = new AecSpaceOffsetInfo(AecSpaceOffsetType.NoChange);
        public static AecSpaceOffsetInfo kOffsetToAdjacent = new AecSpaceOffsetInfo(AecSpaceOffsetType.Adjacent);
        public static AecSpaceOffsetInfo kOffsetToCenter = new AecSpaceOffsetInfo(AecSpaceOffsetType.Center);
        public static AecSpaceOffsetInfo kOffsetToOpposite = new AecSpaceOffsetInfo(AecSpaceOffsetType.Opposite);
    }
}
