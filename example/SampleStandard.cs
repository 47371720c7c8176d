/*
 * Defines Sample Standard and the rules it gives each boundary type; InitDatabase prepares the
 * space type classification that the net space rule reads. Usable spaces get no boundary, and net
 * spaces get none when classified as Shaft. Net void rings bounded by one freestanding object are
 * dropped, and doors offset to the panel center. Gross bounding objects offset to their opposite
 * face, and walls with a space across them offset to their center.
 */
namespace Example
{
    using System.Globalization;
    using Autodesk.Aec.Arch.DatabaseServices;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Aec.Geometry;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// Must stay public with a parameterless constructor, because LoadStandards takes only exported
    /// types and builds them with Activator.CreateInstance.
    /// </summary>
    public class SampleStandard : AecSpaceOffsetStandard
    {
        /// <summary>
        /// Shared by the net space rule and InitDatabase, so that rule answers from the
        /// classification set up for the drawing.
        /// </summary>
        private AecSpaceOffsetClassification classification = new AecSpaceOffsetClassification();

        protected override void InitRules()
        {
            SetName("Sample Standard");
            // With a null classification, this rule returns NoBoundary for every space.
            UsableRules().SetSpaceRule(new NoBoundaryRule(null));
            NetRules().SetSpaceRule(new NoBoundaryRule(classification));
            NetRules().AppendSpaceVoidRule(new FreestandingVoidRule());
            NetRules().AppendBoundingOpeningRule(new DoorPanelRule());
            GrossRules().AppendBoundingObjectRule(new OppositeFaceRule());
            GrossRules().AppendBoundingAdjacencyRule(new WallCenterRule());
        }

        protected override void InitDatabase(Database database, bool isCurrent)
        {
            classification.Init(database, typeof(SampleStandard).Assembly, CultureInfo.CurrentUICulture, "Example.SpaceTypes", "Space Types");
        }
    }

    // No boundary at all, or, with a classification, none for a shaft.
    class NoBoundaryRule : AecSpaceRule
    {
        private AecSpaceOffsetClassification classification;

        public NoBoundaryRule(AecSpaceOffsetClassification classification)
        {
            RegisterType(typeof(Space));
            this.classification = classification;
        }

        public override AecSpaceRuleResult Apply(ObjectId idSpace)
        {
            if (classification == null || classification.IsClassified(idSpace, "Shaft"))
                return AecSpaceRuleResult.NoBoundary;

            return AecSpaceRuleResult.Calculate;
        }
    }

    // A void ring bounded by one freestanding object alone is dropped.
    class FreestandingVoidRule : AecSpaceVoidRule
    {
        public FreestandingVoidRule()
        {
            RegisterType(typeof(kAllTypes));
        }

        public override AecSpaceOffsetVoidInfo Apply(ObjectId idSpace, Ring ring)
        {
            // Only the first segment is read, so the ring must not be empty; an attribute that is
            // not an AttributeId makes the cast throw.
            ObjectId idObject = ((AttributeId)ring.Segment(0).Attribute).Id.Id;
            if (AecSpaceOffsetStandard.IsObjectFreestandingInSpace(idObject, idSpace))
                return new AecSpaceOffsetVoidInfo(AecSpaceOffsetVoidType.Remove);

            return new AecSpaceOffsetVoidInfo(AecSpaceOffsetVoidType.NoChange);
        }
    }

    class DoorPanelRule : AecBoundingOpeningRule
    {
        public DoorPanelRule()
        {
            RegisterType(typeof(Door));
        }

        /// <summary>
        /// Never returns NotApplicable, so a net opening rule appended after it is never asked
        /// about a door.
        /// </summary>
        public override AecSpaceOffsetOpeningInfo Apply(ObjectId idSpace, ObjectId idAdjSpace, ObjectId idObject, ObjectId idOpening)
        {
            return new AecSpaceOffsetOpeningInfo(AecSpaceOffsetOpeningType.PanelCenter);
        }
    }

    class OppositeFaceRule : AecBoundingObjectRule
    {
        public OppositeFaceRule()
        {
            RegisterType(typeof(kAllTypes));
        }

        /// <summary>
        /// Runs before the adjacency rules, so WallCenterRule can replace this answer. For the
        /// exterior wall it returns kNoChange, which Keep ignores, and opposite stands.
        /// </summary>
        public override AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject)
        {
            return AecSpaceOffsetInfo.kOffsetToOpposite;
        }
    }

    // The wall center where another space lies across the wall; an exterior wall as it is.
    class WallCenterRule : AecBoundingAdjacencyRule
    {
        public WallCenterRule()
        {
            RegisterType(typeof(Wall));
        }

        public override AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject, ObjectId idAdjSpace)
        {
            if (idAdjSpace.IsNull)
                return AecSpaceOffsetInfo.kNoChange;

            return AecSpaceOffsetInfo.kOffsetToCenter;
        }
    }
}
