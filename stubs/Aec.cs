// Stand-in for the part of AutoCAD Architecture's managed API that this project calls: a plain
// in-memory replacement written from its callers, not the real host (a CAD system, not rebuilt here).
namespace Autodesk.Aec.DatabaseServices
{
    using System.Collections;
    using Autodesk.AutoCAD.DatabaseServices;

    public class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        internal Hashtable classifications = new Hashtable();

        // What a user does in the host's Properties palette.
        public void SetClassification(ObjectId idDefinition, ObjectId idClassification)
        {
            classifications[idDefinition] = idClassification;
        }
    }

    public class Classification : DBObject
    {
        public string Name { get; set; }

        public string AlternateName { get; set; }
    }

    public class ClassificationCollection : ArrayList
    {
    }

    public class ClassificationDefinition : DBObject
    {
        private ArrayList classificationIds = new ArrayList();

        public string Name { get; set; }

        public void Add(ObjectId idClassification)
        {
            classificationIds.Add(idClassification);
        }

        public ObjectId GetClassification(string alternateName)
        {
            foreach (ObjectId id in classificationIds)
            {
                if (((Classification)id.Object).AlternateName == alternateName)
                    return id;
            }
            return ObjectId.Null;
        }

        public static ObjectId GetClassification(Entity entity, ObjectId idDefinition)
        {
            object id = entity.classifications[idDefinition];
            return id == null ? ObjectId.Null : (ObjectId)id;
        }

        public static bool IsClassified(ObjectId idObject, ClassificationCollection classifications)
        {
            foreach (ObjectId id in ((Entity)idObject.Object).classifications.Values)
            {
                if (classifications.Contains(id))
                    return true;
            }
            return false;
        }
    }

    public class Attribute
    {
    }

    public class AttributeId : Attribute
    {
        private ObjectReference id;

        public AttributeId(ObjectId id)
        {
            this.id = new ObjectReference(id);
        }

        public ObjectReference Id
        {
            get { return id; }
        }
    }

    public class ObjectReference
    {
        private ObjectId id;

        internal ObjectReference(ObjectId id)
        {
            this.id = id;
        }

        public ObjectId Id
        {
            get { return id; }
        }
    }
}

namespace Autodesk.Aec.Geometry
{
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Aec.DatabaseServices;

    public class Profile : RXObject
    {
        private Ring[] rings;

        public Profile(params Ring[] rings)
        {
            this.rings = rings;
        }

        public int RingCount
        {
            get { return rings.Length; }
        }

        public Ring Ring(int index)
        {
            return rings[index];
        }
    }

    public class Ring : RXObject
    {
        private Segment[] segments;

        public Ring(params Segment[] segments)
        {
            this.segments = segments;
        }

        public int SegmentCount
        {
            get { return segments.Length; }
        }

        public Segment Segment(int index)
        {
            return segments[index];
        }
    }

    public class Segment
    {
        private Attribute attribute;

        // The attribute names the object that bounds the space along this segment.
        public Segment(Attribute attribute)
        {
            this.attribute = attribute;
        }

        public Attribute Attribute
        {
            get { return attribute; }
        }
    }
}

namespace Autodesk.Aec.Modeler
{
    using Autodesk.AutoCAD.Runtime;

    public class Body : RXObject
    {
    }
}

namespace Autodesk.Aec.Arch.DatabaseServices
{
    using Autodesk.Aec.Geometry;

    public enum SpaceProfileType
    {
        Block
    }

    public class Space : Autodesk.Aec.DatabaseServices.Entity
    {
        private Profile profile;

        public Space(Profile profile)
        {
            this.profile = profile;
        }

        public Profile GetProfile(SpaceProfileType type)
        {
            return profile;
        }
    }

    public class Wall : Autodesk.Aec.DatabaseServices.Entity
    {
    }

    public class Door : Autodesk.Aec.DatabaseServices.Entity
    {
    }
}
