/*
 * Groups the rules of one boundary kind: at most one space rule plus ordered lists of void,
 * bounding object, adjacency and opening rules. A standard fills it through the Set and Append
 * methods. Internal callers read it back by pairing each Count method with the matching indexed
 * accessor.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System.Collections;
    using System.Runtime.InteropServices;

    public class AecSpaceOffsetRuleCollection
    {
        /// <summary>
        /// Holds the single space rule. SetSpaceRule replaces any earlier one, and null means no
        /// space rule is set.
        /// </summary>
        private AecSpaceRule spaceRule;
        /// <summary>
        /// Each list keeps rules in append order and accepts duplicates.
        /// </summary>
        private ArrayList spaceVoidRules;
        private ArrayList mapBoundingObjectRules;
        private ArrayList mapBoundingAdjacencyRules;
        private ArrayList mapBoundingOpeningRules;

        public void SetSpaceRule(AecSpaceRule rule)
        {
            spaceRule = rule;
        }

        public void AppendSpaceVoidRule(AecSpaceVoidRule rule)
        {
            spaceVoidRules.Add(rule);
        }

        public void AppendBoundingObjectRule(AecBoundingObjectRule rule)
        {
            mapBoundingObjectRules.Add(rule);
        }

        public void AppendBoundingAdjacencyRule(AecBoundingAdjacencyRule rule)
        {
            mapBoundingAdjacencyRules.Add(rule);
        }

        public void AppendBoundingOpeningRule(AecBoundingOpeningRule rule)
        {
            mapBoundingOpeningRules.Add(rule);
        }

        /// <summary>
        /// Internal, so collections are created only inside this assembly; every list starts empty.
        /// </summary>
        internal AecSpaceOffsetRuleCollection()
        {
            mapBoundingObjectRules = new ArrayList();
            mapBoundingAdjacencyRules = new ArrayList();
            mapBoundingOpeningRules = new ArrayList();
            spaceRule = null;
            spaceVoidRules = new ArrayList();
        }

        [return:MarshalAs(UnmanagedType.U1)]
        internal bool HasSpaceRule()
        {
            return spaceRule != null;
        }

        internal int SpaceVoidRuleCount()
        {
            return spaceVoidRules.Count;
        }

        internal int BoundingObjectRuleCount()
        {
            return mapBoundingObjectRules.Count;
        }

        internal int BoundingAdjacencyRuleCount()
        {
            return mapBoundingAdjacencyRules.Count;
        }

        internal int BoundingOpeningRuleCount()
        {
            return mapBoundingOpeningRules.Count;
        }

        internal AecSpaceRule SpaceRule()
        {
            return spaceRule;
        }

        internal AecSpaceVoidRule SpaceVoidRule(int index)
        {
            // The index must lie between zero and the matching count minus one, or the list
            // throws.
            return (AecSpaceVoidRule)spaceVoidRules[index];
        }

        internal AecBoundingObjectRule BoundingObjectRuleAt(int index)
        {
            return (AecBoundingObjectRule)mapBoundingObjectRules[index];
        }

        internal AecBoundingAdjacencyRule BoundingAdjacencyRuleAt(int index)
        {
            return (AecBoundingAdjacencyRule)mapBoundingAdjacencyRules[index];
        }

        internal AecBoundingOpeningRule BoundingOpeningRuleAt(int index)
        {
            return (AecBoundingOpeningRule)mapBoundingOpeningRules[index];
        }
    }
}
