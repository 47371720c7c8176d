/*
 * Converts between native pointers or values and their managed counterparts for the rule
 * machinery.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System;
    using Autodesk.AutoCAD.Runtime;

    internal class AecSpaceOffsetInteropHelper
    {
        /// <summary>
        /// Each pointer overload returns null for a null pointer. Otherwise it wraps the native
        /// object with the final argument false, so the wrapper does not take ownership and will
        /// not delete the native object.
        /// </summary>
        public static unsafe RXClass AsManaged(global::AcRxClass* type)
        {
            if (type == null)
                return null;

            return (RXClass)RXObject.Create((IntPtr)type, false);
        }

        public static unsafe Autodesk.Aec.Geometry.Profile AsManaged(global::AecGeProfile* pProfile)
        {
            if (pProfile == null)
                return null;

            return (Autodesk.Aec.Geometry.Profile)Autodesk.Aec.Geometry.Profile.Create((IntPtr)pProfile, false);
        }

        public static unsafe Autodesk.Aec.Geometry.Ring AsManaged(global::AecGeRing* pRing)
        {
            if (pRing == null)
                return null;

            return (Autodesk.Aec.Geometry.Ring)Autodesk.Aec.Geometry.Ring.Create((IntPtr)pRing, false);
        }

        public static unsafe Autodesk.Aec.Modeler.Body AsManaged(AModeler.Body* pBody)
        {
            if (pBody == null)
                return null;

            return (Autodesk.Aec.Modeler.Body)Autodesk.Aec.Modeler.Body.Create((IntPtr)pBody, false);
        }

        public static AecSpaceOffsetBoundaryTypeManaged AsManaged(global::AecSpaceOffsetBoundaryType boundaryType)
        {
            // A straight cast, so it relies on both enums having the same underlying values.
            return (AecSpaceOffsetBoundaryTypeManaged)boundaryType;
        }

        public static unsafe string AsManaged(char* str)
        {
            // Reads characters up to the first null character.
            return new string(str);
        }

        public static unsafe global::AcRxClass* AsUnmanaged(Type type)
        {
            // Looks up the registered runtime class for the managed type and returns its native
            // pointer.
            IntPtr unmanagedClass = RXObject.GetClass(type).UnmanagedObject;
            return (global::AcRxClass*)unmanagedClass.ToPointer();
        }
    }
}
