/*
 * Checks two static helpers on the shared test drawing. GetType gives an object's managed class,
 * or null for a null id. IsObjectFreestandingInSpace is true for the column, which alone bounds
 * the space's void ring, false for a wall that shares the outer ring, and throws
 * ArgumentNullException for a null object id.
 */
namespace Tests
{
    using System;
    using Autodesk.Aec.Arch.DatabaseServices;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;
    using Xunit;

    public class HelperTests
    {
        [Fact]
        public void GetTypeGivesTheClassOfTheObject()
        {
            Drawing drawing = new Drawing();
            Assert.Equal(typeof(Wall), AecSpaceOffsetStandard.GetType(drawing.Wall));
            Assert.Null(AecSpaceOffsetStandard.GetType(ObjectId.Null));
        }

        [Fact]
        public void FreestandingObjectBoundsAWholeRingAlone()
        {
            Drawing drawing = new Drawing();
            Assert.True(AecSpaceOffsetStandard.IsObjectFreestandingInSpace(drawing.Column, drawing.Space));
            Assert.False(AecSpaceOffsetStandard.IsObjectFreestandingInSpace(drawing.Wall, drawing.Space));
            Assert.Throws<ArgumentNullException>(() => AecSpaceOffsetStandard.IsObjectFreestandingInSpace(ObjectId.Null, drawing.Space));
        }
    }
}
