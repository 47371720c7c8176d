// Stand-in for the part of AutoCAD's managed API that this project calls: a plain in-memory
// replacement written from its callers, not the real AutoCAD (a CAD system, not rebuilt here).
namespace Autodesk.AutoCAD.Runtime
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    public class RXObject
    {
        private static Hashtable classes = new Hashtable();
        private IntPtr unmanagedObject;

        public IntPtr UnmanagedObject
        {
            get
            {
                if (unmanagedObject == IntPtr.Zero)
                    unmanagedObject = GCHandle.ToIntPtr(GCHandle.Alloc(this));
                return unmanagedObject;
            }
        }

        /// <summary>
        /// autoDelete is ignored, and the pointer must come from UnmanagedObject, which yields that
        /// same object; AutoCAD instead wraps a native object in a new wrapper.
        /// </summary>
        public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            return (RXObject)GCHandle.FromIntPtr(unmanagedPointer).Target;
        }

        public static RXClass GetClass(Type type)
        {
            lock (classes)
            {
                if (!classes.ContainsKey(type))
                    classes[type] = new RXClass(type);
                return (RXClass)classes[type];
            }
        }
    }

    public class RXClass : RXObject
    {
        private Type type;

        internal RXClass(Type type)
        {
            this.type = type;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsDerivedFrom(RXClass other)
        {
            return other.type.IsAssignableFrom(type);
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using System.Collections;
    using Autodesk.AutoCAD.Runtime;

    public enum OpenMode
    {
        ForRead
    }

    public readonly record struct ObjectId(DBObject Object)
    {
        public static readonly ObjectId Null;

        public bool IsNull
        {
            get { return Object == null; }
        }

        public Database Database
        {
            get { return Object.Database; }
        }
    }

    public class Database
    {
        private ArrayList objectIds = new ArrayList();
        private TransactionManager transactionManager = new TransactionManager();

        public TransactionManager TransactionManager
        {
            get { return transactionManager; }
        }

        public ICollection ObjectIds
        {
            get { return objectIds; }
        }

        public ObjectId Add(DBObject obj)
        {
            obj.Database = this;
            objectIds.Add(new ObjectId(obj));
            return new ObjectId(obj);
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public class Transaction
    {
        /// <summary>
        /// The mode is ignored and a null id gives null, whereas AutoCAD opens the object in the
        /// transaction and throws for a null id.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return id.Object;
        }

        public void Commit()
        {
        }

        public void Abort()
        {
        }
    }

    public class DBObject : RXObject
    {
        public Database Database { get; internal set; }
    }

    public class Entity : DBObject
    {
    }
}
