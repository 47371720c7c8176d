/*
 * Base for a space offset standard: a named set of rules for the net, gross and usable boundaries
 * of spaces. Construction creates three empty rule collections. Init then records the assembly
 * name and calls the subclass's InitRules, which fills the collections through NetRules,
 * GrossRules and UsableRules. RuleCollection later hands back the collection for a given boundary
 * type. Two static helpers let rules inspect drawing objects: GetType reports an object's managed
 * type, and IsObjectFreestandingInSpace tests a space outline against one object.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.Aec.Geometry;
    using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
    using Database = Autodesk.AutoCAD.DatabaseServices.Database;
    using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
    using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

    public abstract class AecSpaceOffsetStandard
    {
        AssemblyName assemblyName;
        private string strName;

        private AecSpaceOffsetRuleCollection netRules;
        private AecSpaceOffsetRuleCollection grossRules;
        private AecSpaceOffsetRuleCollection usableRules;
        
        protected internal abstract void InitRules();

        /// <summary>
        /// Returns null for a null id or when the opened object is null. Otherwise it returns the
        /// runtime type of the opened object, so a derived class is reported exactly rather than as
        /// its base type.
        /// </summary>
        public static Type GetType(ObjectId idObject)
        {
            if (idObject.IsNull)
                return null;

            Database db = idObject.Database;
            Transaction t = db.TransactionManager.StartTransaction();
            try
            {
                DBObject obj = t.GetObject(idObject, OpenMode.ForRead);

                Type objType = null;
                if (obj != null)
                    objType = obj.GetType();

                t.Commit();

                return objType;
            }
            catch (System.Exception e)
            {
                GlobalFunctions.arx_exception(e);
                // Unlike the freestanding check, a failure here aborts the transaction before the
                // exception is thrown again.
                t.Abort();
                throw e;
            }
        }

        /// <summary>
        /// Returns true when some ring of the space's block profile has at least one segment and
        /// every segment carries an attribute id pointing at the object. For example, if ring 0 is
        /// bounded by A and B and ring 1 by X, X, X, asking about X fails ring 0 at its first
        /// segment, then succeeds on ring 1 and ends the search.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public static bool IsObjectFreestandingInSpace(ObjectId idObject, ObjectId idSpace)
        {
            if (idObject.IsNull || idSpace.IsNull)
                throw new ArgumentNullException();

            Database db = idSpace.Database;
            Transaction t = db.TransactionManager.StartTransaction();
            try
            {
                Autodesk.Aec.Arch.DatabaseServices.Space space =
                    (Autodesk.Aec.Arch.DatabaseServices.Space)t.GetObject(idSpace, OpenMode.ForRead);

                if (space == null)
                    throw new NullReferenceException();

                Profile profile = space.GetProfile(Autodesk.Aec.Arch.DatabaseServices.SpaceProfileType.Block);

                if (profile == null)
                    throw new NullReferenceException();

                // match is reset for each segment, so a ring ends true only if all its segments
                // matched. A ring with no segments leaves match false, because a ring is only
                // started while match is false.
                int nRingCount = profile.RingCount;
                bool match = false;
                int j = 0;

                while ((j < nRingCount) && (!match))
                {
                    Ring ring = profile.Ring(j);
                    int nSegCount = ring.SegmentCount;

                    for (int k = 0; k < nSegCount; ++k)
                    {
                        Autodesk.Aec.DatabaseServices.Attribute attrib = ring.Segment(k).Attribute;

                        if (attrib == null)
                        {
                            match = false;
                            break;
                        }

                        AttributeId attribid = (AttributeId)attrib;

                        if (attribid == null)
                        {
                            match = false;
                            break;
                        }

                        if (attribid.Id.Id == idObject)
                            match = true;
                        else
                        {
                            match = false;
                            break;
                        }
                    }

                    ++j;
                }

                t.Commit();

                return match;
            }
            catch (System.Exception e)
            {
                GlobalFunctions.arx_exception(e);
                t.Commit();
                throw e;
            }
        }

        protected internal AecSpaceOffsetStandard()
        {
            netRules = new AecSpaceOffsetRuleCollection();
            grossRules = new AecSpaceOffsetRuleCollection();
            usableRules = new AecSpaceOffsetRuleCollection();
        }

        /// <summary>
        /// Hook for per-database setup; the base version does nothing.
        /// </summary>
        protected internal virtual void InitDatabase(Database database, [MarshalAs(UnmanagedType.U1)] bool isCurrent) //default is nothing to do
        { }

        protected internal void SetName(string str) 
        {
            this.strName = str;
        }
        protected internal AecSpaceOffsetRuleCollection NetRules()
        {
            return netRules;
        }
        protected internal AecSpaceOffsetRuleCollection GrossRules()
        {
            return grossRules;
        }
        protected internal AecSpaceOffsetRuleCollection UsableRules()
        {
            return usableRules;
        }
        /// <summary>
        /// Lets a standard claim a style as its own; the base version claims none.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        protected internal virtual bool IsStandardStyle(ObjectId idStyle)
        {
            return false;
        }

        /// <summary>
        /// The subclass sets the name and the rules itself; this method only supplies the assembly
        /// name before handing control to InitRules.
        /// </summary>
        internal void Init(AssemblyName assemblyName)
        {
            this.assemblyName = assemblyName;
	        InitRules();
        }

        internal AssemblyName AssName()
        {
	        return assemblyName;
        }

        internal String Name()
        {
	        return strName;
        }

        /// <summary>
        /// Maps each boundary type to its collection; any other value throws ArgumentException.
        /// </summary>
        internal AecSpaceOffsetRuleCollection RuleCollection(AecSpaceOffsetBoundaryTypeManaged boundaryType)
        {
	        switch (boundaryType)
	        {
	            case AecSpaceOffsetBoundaryTypeManaged.kNet:
		            return netRules;
	            case AecSpaceOffsetBoundaryTypeManaged.kGross:
		            return grossRules;
	            case AecSpaceOffsetBoundaryTypeManaged.kUsable:
		            return usableRules;
	            default:
		            throw new ArgumentException();
	        }
        }
    }
}
