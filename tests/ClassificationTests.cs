/*
 * Checks the space type classification on a fresh drawing for each test: xUnit creates a new
 * instance per test, so the constructor's Init works on that test's own database. One test shows
 * that a second Init on the same database reuses the existing definition and adds no objects. The
 * other classifies the space as Office through its entity, then checks the name lookup, the
 * IsClassified answers, and the ArgumentNullException thrown for a null id or an empty name.
 */
namespace Tests
{
    using System;
    using System.Globalization;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;
    using Xunit;

    public class ClassificationTests
    {
        private Drawing drawing = new Drawing();
        private AecSpaceOffsetClassification classification = new AecSpaceOffsetClassification();

        public ClassificationTests()
        {
            Init(classification);
        }

        private void Init(AecSpaceOffsetClassification c)
        {
            c.Init(drawing.Db, typeof(ClassificationTests).Assembly, CultureInfo.InvariantCulture, "Tests.SpaceTypes", "Space Types");
        }

        private ObjectId Office()
        {
            Transaction t = drawing.Db.TransactionManager.StartTransaction();
            return ((ClassificationDefinition)t.GetObject(classification.ClassificationDefinitionID, OpenMode.ForRead)).GetClassification("Office");
        }

        [Fact]
        public void InitMakesTheDefinitionFromTheTableOnce()
        {
            // Counting objects before the second Init shows that it reuses the existing definition
            // instead of adding one.
            int count = drawing.Db.ObjectIds.Count;
            AecSpaceOffsetClassification again = new AecSpaceOffsetClassification();
            Init(again);

            Assert.Equal(classification.ClassificationDefinitionID, again.ClassificationDefinitionID);
            Assert.Equal(count, drawing.Db.ObjectIds.Count);
            Transaction t = drawing.Db.TransactionManager.StartTransaction();
            Assert.Equal("Office space", ((Classification)t.GetObject(Office(), OpenMode.ForRead)).Name);
        }

        [Fact]
        public void ClassificationOfASpace()
        {
            Assert.Equal("", classification.GetClassificationName(drawing.Space));
            Assert.False(classification.IsClassified(drawing.Space, "Office"));

            ((Autodesk.Aec.DatabaseServices.Entity)drawing.Db.TransactionManager.StartTransaction().GetObject(drawing.Space, OpenMode.ForRead)).SetClassification(classification.ClassificationDefinitionID, Office());

            // The name reported is the alternate name Office, not the classification's Name,
            // Office space.
            Assert.Equal("Office", classification.GetClassificationName(drawing.Space));
            Assert.True(classification.IsClassified(drawing.Space, "Office"));
            Assert.False(classification.IsClassified(drawing.Space, "Corridor"));
            Assert.Throws<ArgumentNullException>(() => classification.GetClassificationName(ObjectId.Null));
            Assert.Throws<ArgumentNullException>(() => classification.IsClassified(drawing.Space, ""));
        }
    }
}
