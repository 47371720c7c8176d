/*
 * Builds a small drawing, loads the standards this assembly exports, prepares Sample Standard for
 * it and prints what its rules decide for each boundary type. The space's outer ring runs along an
 * exterior wall holding a door and along a wall shared with a second space. Its void ring is
 * bounded by a column alone. The space is classified as Office before the rules run, so the net
 * space rule, which looks for Shaft, goes on to calculate a boundary.
 */
namespace Example
{
    using System;
    using Autodesk.Aec.Arch.DatabaseServices;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Aec.Geometry;
    using Autodesk.Aec.SpaceOffsetRulesManager;
    using Autodesk.AutoCAD.DatabaseServices;

    // What AutoCAD Architecture does with a standard: the drawing is the stand-in's.
    class Program
    {
        static unsafe void Main()
        {
            Database db = new Database();
            ObjectId exteriorWall = db.Add(new Wall());
            ObjectId sharedWall = db.Add(new Wall());
            ObjectId door = db.Add(new Door());
            ObjectId column = db.Add(new Autodesk.Aec.DatabaseServices.Entity());
            Ring outer = new Ring(new Segment(new AttributeId(exteriorWall)), new Segment(new AttributeId(sharedWall)));
            Ring voidRing = new Ring(new Segment(new AttributeId(column)));
            Space space = new Space(new Profile(outer, voidRing));
            ObjectId idSpace = db.Add(space);
            ObjectId idOtherSpace = db.Add(new Space(new Profile(new Ring(new Segment(new AttributeId(sharedWall))))));

            AecSpaceOffsetRulesManager manager = new AecSpaceOffsetRulesManager();
            manager.LoadStandards(typeof(Program).Assembly.GetName());
            Console.WriteLine("Standards: " + string.Join(", ", manager.StandardNames()));
            string standard = "Sample Standard";
            // This sets up the standard's classification in db, so it has to run before the loop
            // below looks there for a ClassificationDefinition.
            manager.InitDatabase(standard, db, true);

            Transaction t = db.TransactionManager.StartTransaction();
            foreach (ObjectId id in db.ObjectIds)
            {
                ClassificationDefinition definition = t.GetObject(id, OpenMode.ForRead) as ClassificationDefinition;
                if (definition != null)
                    space.SetClassification(id, definition.GetClassification("Office"));
            }

            foreach (AecSpaceOffsetBoundaryType type in Enum.GetValues(typeof(AecSpaceOffsetBoundaryType)))
            {
                Console.WriteLine(type + ": space rule " + manager.ApplySpaceRule(standard, type, idSpace));
                // Indexed like the outer ring's segments: the exterior wall has no space across it
                // and the shared wall has the other space. With more segments, adjacent[k] would
                // run out of range.
                ObjectId[] adjacent = { ObjectId.Null, idOtherSpace };
                for (int k = 0; k < outer.SegmentCount; ++k)
                {
                    AecSpaceOffsetInfo info = manager.ApplyBoundingRules(standard, type, idSpace, ((AttributeId)outer.Segment(k).Attribute).Id.Id, adjacent[k]);
                    Console.WriteLine("  segment " + k + ": " + info.OffsetType + " " + info.OffsetValue);
                }
                AecSpaceOffsetOpeningInfo opening = manager.ApplyBoundingOpeningRules(standard, type, idSpace, ObjectId.Null, exteriorWall, door);
                Console.WriteLine("  door: " + opening.OffsetType + " " + opening.OffsetValue);
                AecSpaceOffsetVoidInfo voidInfo = manager.ApplySpaceVoidRules(standard, type, idSpace, (AecGeRing*)voidRing.UnmanagedObject);
                Console.WriteLine("  void ring: " + voidInfo.OffsetType + " " + voidInfo.OffsetValue);
            }
        }
    }
}
