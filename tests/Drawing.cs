namespace Tests
{
    using Autodesk.Aec.Arch.DatabaseServices;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Aec.Geometry;
    using Autodesk.AutoCAD.DatabaseServices;

    // The host's part: a drawing with a space bounded by two walls (a door in the first, a second
    // space across the second) and a void ring bounded by a column alone.
    public class Drawing
    {
        public Database Db = new Database();
        public ObjectId Wall, ExteriorWall, Door, Column, Space, AdjacentSpace;
        public Profile Profile;

        /// <summary>
        /// Ring 0 of Profile is the outer ring (ExteriorWall, then Wall), and ring 1 is a void
        /// bounded by the column alone. AdjacentSpace shares Wall but not ExteriorWall.
        /// </summary>
        public Drawing()
        {
            ExteriorWall = Db.Add(new Wall());
            Wall = Db.Add(new Wall());
            Door = Db.Add(new Door());
            Column = Db.Add(new Autodesk.Aec.DatabaseServices.Entity());
            Profile = new Profile(
                new Ring(new Segment(new AttributeId(ExteriorWall)), new Segment(new AttributeId(Wall))),
                new Ring(new Segment(new AttributeId(Column))));
            Space = Db.Add(new Space(Profile));
            AdjacentSpace = Db.Add(new Space(new Profile(new Ring(new Segment(new AttributeId(Wall))))));
        }
    }
}
