/*
 * Loads the standards the test assembly exports into a new manager per test and checks each kind
 * of rule against the shared drawing. The tests cover the space rule and custom boundary per
 * boundary type, void rules keeping the last change, and adjacency answers overriding object
 * answers. They also cover opening rules stopping at the first applicable answer, filtering by
 * registered class, and InitDatabase and IsStandardStyle reaching the named standard.
 */
namespace Tests
{
    using System;
    using Autodesk.Aec.Geometry;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;
    using Xunit;

    public class RulesManagerTests
    {
        private const string Standard = "Test Standard";
        private const AecSpaceOffsetBoundaryType Net = AecSpaceOffsetBoundaryType.kNet;
        private AecSpaceOffsetRulesManager manager = new AecSpaceOffsetRulesManager();
        private Drawing drawing = new Drawing();

        public RulesManagerTests()
        {
            manager.LoadStandards(typeof(TestStandard).Assembly.GetName());
        }

        [Fact]
        public void LoadsEachStandardOfTheAssembly()
        {
            // Both standards of the test assembly are expected, in this order.
            Assert.Equal(new[] { "Test Standard", "Other Standard" }, manager.StandardNames());
        }

        [Fact]
        public unsafe void SpaceRuleOfEachBoundaryType()
        {
            Assert.Equal(AecSpaceRuleResult.NoBoundary, manager.ApplySpaceRule(Standard, Net, drawing.Space));
            Assert.Equal(AecSpaceRuleResult.CustomBoundary, manager.ApplySpaceRule(Standard, AecSpaceOffsetBoundaryType.kGross, drawing.Space));
            Assert.Equal(AecSpaceRuleResult.Calculate, manager.ApplySpaceRule(Standard, AecSpaceOffsetBoundaryType.kUsable, drawing.Space));

            AecGeProfile* baseProfile = (AecGeProfile*)drawing.Profile.UnmanagedObject;
            // The profile goes in as a pointer from UnmanagedObject and comes back through
            // Profile.Create. The gross custom boundary is expected to keep just the drawing's
            // outer ring, as the same Ring object.
            Profile boundary = (Profile)Profile.Create((IntPtr)manager.GetBoundary(Standard, AecSpaceOffsetBoundaryType.kGross, drawing.Space, baseProfile), false);
            Assert.Equal(1, boundary.RingCount);
            Assert.Same(drawing.Profile.Ring(0), boundary.Ring(0));
            Assert.True(manager.GetBoundary(Standard, AecSpaceOffsetBoundaryType.kUsable, drawing.Space, baseProfile) == null);

            // A value of 3 lies past kUsable, and an unknown standard name fails the manager's
            // name lookup; both end in ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.ApplySpaceRule(Standard, (AecSpaceOffsetBoundaryType)3, drawing.Space));
            Assert.Throws<ArgumentException>(() => manager.ApplySpaceRule("No Such Standard", Net, drawing.Space));
        }

        [Fact]
        public unsafe void VoidRulesKeepTheLastChange()
        {
            AecGeRing* ring = (AecGeRing*)drawing.Profile.Ring(1).UnmanagedObject;
            AecSpaceOffsetVoidInfo info = manager.ApplySpaceVoidRules(Standard, Net, drawing.Space, ring);
            // Opposite at 1.0 is expected as the last change the net void rules make for the
            // column's ring.
            Assert.Equal(AecSpaceOffsetVoidType.Opposite, info.OffsetType);
            Assert.Equal(1.0, info.OffsetValue);

            info = manager.ApplySpaceVoidRules(Standard, AecSpaceOffsetBoundaryType.kGross, drawing.Space, ring);
            Assert.Equal(AecSpaceOffsetVoidType.NoChange, info.OffsetType);
        }

        [Fact]
        public void BoundingObjectRulesThenAdjacencyRules()
        {
            // With a space across the wall, Center at 0.5 is expected; Keep lets later adjacency
            // answers override object answers.
            AecSpaceOffsetInfo info = manager.ApplyBoundingRules(Standard, Net, drawing.Space, drawing.Wall, drawing.AdjacentSpace);
            Assert.Equal(AecSpaceOffsetType.Center, info.OffsetType);
            Assert.Equal(0.5, info.OffsetValue);

            // With no space across the exterior wall, Opposite at 1.0 is expected, the answer that
            // stands when later rules return NoChange.
            info = manager.ApplyBoundingRules(Standard, Net, drawing.Space, drawing.ExteriorWall, ObjectId.Null);
            Assert.Equal(AecSpaceOffsetType.Opposite, info.OffsetType);
            Assert.Equal(1.0, info.OffsetValue);

            // Assert.Same checks that the manager returns the kNoChange instance itself when no
            // gross rule changes it.
            Assert.Same(AecSpaceOffsetInfo.kNoChange, manager.ApplyBoundingRules(Standard, AecSpaceOffsetBoundaryType.kGross, drawing.Space, drawing.Wall, ObjectId.Null));
        }

        [Fact]
        public void OpeningRulesGiveTheFirstApplicableOffset()
        {
            AecSpaceOffsetOpeningInfo info = manager.ApplyBoundingOpeningRules(Standard, Net, drawing.Space, drawing.AdjacentSpace, drawing.Wall, drawing.Door);
            Assert.Equal(AecSpaceOffsetOpeningType.PanelCenter, info.OffsetType);
            Assert.Equal(0.02, info.OffsetValue);

            info = manager.ApplyBoundingOpeningRules(Standard, AecSpaceOffsetBoundaryType.kGross, drawing.Space, drawing.AdjacentSpace, drawing.Wall, drawing.Door);
            Assert.Equal(AecSpaceOffsetOpeningType.NotApplicable, info.OffsetType);
        }

        [Fact]
        public void RulesAreAskedOnlyForTheirRegisteredClasses()
        {
            AecSpaceOffsetBoundaryType usable = AecSpaceOffsetBoundaryType.kUsable;
            // A plain Entity, neither wall nor door, so the three values show which rule answered
            // for each registered class.
            ObjectId line = drawing.Db.Add(new Entity());

            Assert.Equal(1.0, manager.ApplyBoundingRules(Standard, usable, drawing.Space, drawing.Wall, ObjectId.Null).OffsetValue);
            Assert.Equal(2.0, manager.ApplyBoundingRules(Standard, usable, drawing.Space, drawing.Door, ObjectId.Null).OffsetValue);
            Assert.Equal(3.0, manager.ApplyBoundingRules(Standard, usable, drawing.Space, line, ObjectId.Null).OffsetValue);
        }

        [Fact]
        public void InitDatabaseAndIsStandardStyleReachTheStandard()
        {
            Assert.False(manager.IsStandardStyle(Standard, drawing.Space));
            manager.InitDatabase(Standard, drawing.Db, true);
            // IsStandardStyle turns true after InitDatabase, so the standard keeps state from that
            // call.
            Assert.True(manager.IsStandardStyle(Standard, drawing.Space));
        }
    }
}
