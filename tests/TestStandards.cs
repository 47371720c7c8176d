/*
 * Defines two space offset standards for tests: one fills its net, gross and usable rule sets, and
 * the other only sets its name. Each rule class registers a type in its constructor. Its Apply
 * ignores the ids it is given and returns values fixed when it was built, except AdjacencyRule,
 * whose result depends on whether an adjacent space id is null. TestStandard keeps the database
 * that InitDatabase receives with isCurrent true, and IsStandardStyle then matches only styles
 * from that database. So InitDatabase must have run with isCurrent true before any style can
 * match.
 */
namespace Tests
{
    using System;
    using Autodesk.Aec.Arch.DatabaseServices;
    using Autodesk.Aec.Geometry;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;

    public class TestStandard : AecSpaceOffsetStandard
    {
        /// <summary>
        /// Set only by InitDatabase when isCurrent is true; each such call replaces the earlier
        /// database.
        /// </summary>
        private Database initialized;

        protected override void InitRules()
        {
            SetName("Test Standard");

            // Net rules get a space rule plus void, object, adjacency and opening rules; the last
            // two opening rules register the same type with different opening results.
            NetRules().SetSpaceRule(new SpaceRule(AecSpaceRuleResult.NoBoundary));
            NetRules().AppendSpaceVoidRule(new VoidRule(typeof(kAllTypes), AecSpaceOffsetVoidType.Adjacent));
            NetRules().AppendSpaceVoidRule(new VoidRule(typeof(Autodesk.Aec.DatabaseServices.Entity), AecSpaceOffsetVoidType.Opposite));
            NetRules().AppendSpaceVoidRule(new VoidRule(typeof(Space), AecSpaceOffsetVoidType.NoChange));
            NetRules().AppendSpaceVoidRule(new VoidRule(typeof(Door), AecSpaceOffsetVoidType.Remove));
            NetRules().AppendBoundingObjectRule(new ObjectRule(typeof(Wall), AecSpaceOffsetType.Opposite, 1.0));
            NetRules().AppendBoundingAdjacencyRule(new AdjacencyRule());
            NetRules().AppendBoundingOpeningRule(new OpeningRule(typeof(Door), AecSpaceOffsetOpeningType.NotApplicable));
            NetRules().AppendBoundingOpeningRule(new OpeningRule(typeof(kAllTypes), AecSpaceOffsetOpeningType.PanelCenter));
            NetRules().AppendBoundingOpeningRule(new OpeningRule(typeof(kAllTypes), AecSpaceOffsetOpeningType.FrameAdjacent));

            // Gross rules receive only a space rule, with the CustomBoundary result.
            GrossRules().SetSpaceRule(new SpaceRule(AecSpaceRuleResult.CustomBoundary));

            // Usable offsets carry distinct values (3.0, 1.0, 2.0), so the value in a result shows
            // which of these rules produced it.
            UsableRules().AppendBoundingObjectRule(new ObjectRule(typeof(kAllTypes), AecSpaceOffsetType.Opposite, 3.0));
            UsableRules().AppendBoundingObjectRule(new ObjectRule(typeof(Autodesk.Aec.DatabaseServices.Entity), AecSpaceOffsetType.Center, 1.0));
            UsableRules().AppendBoundingObjectRule(new ObjectRule(typeof(Door), AecSpaceOffsetType.Adjacent, 2.0));
        }

        protected override void InitDatabase(Database database, bool isCurrent)
        {
            // Calls for non-current databases leave the stored database untouched.
            if (isCurrent)
                initialized = database;
        }

        protected override bool IsStandardStyle(ObjectId idStyle)
        {
            // Compares databases, so a style from any database other than the stored one returns
            // false.
            return idStyle.Database == initialized;
        }
    }

    public class OtherStandard : AecSpaceOffsetStandard
    {
        protected override void InitRules()
        {
            // No rules are appended, so every rule set of this standard stays as the base class
            // leaves it.
            SetName("Other Standard");
        }
    }

    class SpaceRule : AecSpaceRule
    {
        private AecSpaceRuleResult result;

        public SpaceRule(AecSpaceRuleResult result)
        {
            // Space is registered whatever result is passed in.
            RegisterType(typeof(Space));
            this.result = result;
        }

        /// <summary>
        /// The same stored result comes back for every space id.
        /// </summary>
        public override AecSpaceRuleResult Apply(ObjectId idSpace)
        {
            return result;
        }

        // The outer ring alone.
        public override Profile GetBoundary(ObjectId idSpace, Profile baseProfile)
        {
            return new Profile(baseProfile.Ring(0));
        }
    }

    class VoidRule : AecSpaceVoidRule
    {
        private AecSpaceOffsetVoidType type;

        public VoidRule(Type registered, AecSpaceOffsetVoidType type)
        {
            RegisterType(registered);
            this.type = type;
        }

        public override AecSpaceOffsetVoidInfo Apply(ObjectId idSpace, Ring ring)
        {
            // The ring's segment count travels with the fixed void type; a four-segment ring
            // yields info with that type and 4.
            return new AecSpaceOffsetVoidInfo(type, ring.SegmentCount);
        }
    }

    class ObjectRule : AecBoundingObjectRule
    {
        private AecSpaceOffsetInfo info;

        public ObjectRule(Type registered, AecSpaceOffsetType type, double value)
        {
            RegisterType(registered);
            // Built once, so every Apply call returns this same info instance.
            info = new AecSpaceOffsetInfo(type, value);
        }

        public override AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject)
        {
            return info;
        }
    }

    // Wall center where another space lies across the wall; an exterior wall as it is.
    class AdjacencyRule : AecBoundingAdjacencyRule
    {
        public AdjacencyRule()
        {
            RegisterType(typeof(Wall));
        }

        public override AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject, ObjectId idAdjSpace)
        {
            // A null adjacent space id yields kNoChange.
            if (idAdjSpace.IsNull)
                return AecSpaceOffsetInfo.kNoChange;

            // A non-null adjacent space gives a Center offset of 0.5.
            return new AecSpaceOffsetInfo(AecSpaceOffsetType.Center, 0.5);
        }
    }

    class OpeningRule : AecBoundingOpeningRule
    {
        private AecSpaceOffsetOpeningType type;

        public OpeningRule(Type registered, AecSpaceOffsetOpeningType type)
        {
            RegisterType(registered);
            this.type = type;
        }

        public override AecSpaceOffsetOpeningInfo Apply(ObjectId idSpace, ObjectId idAdjSpace, ObjectId idObject, ObjectId idOpening)
        {
            // The value 0.02 is the same for every opening; only the opening type differs between
            // instances.
            return new AecSpaceOffsetOpeningInfo(type, 0.02);
        }
    }
}
