/*
 * Base for every space offset rule, holding the set of object classes a rule applies to.
 * Subclasses call RegisterType while they are being built, and WorksWith later answers whether a
 * given class matches that set.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Autodesk.AutoCAD.Runtime;

    public abstract class AecSpaceOffsetBaseRule
    {
        private ArrayList types;
        private bool fAllTypes;
        private AecSpaceOffsetStandard owner;

        protected AecSpaceOffsetBaseRule()
        {
            types = new ArrayList();
            fAllTypes = false;
        }

        /// <summary>
        /// Once kAllTypes has been registered, any later registration is ignored because the rule
        /// already matches everything.
        /// </summary>
        protected void RegisterType(Type type)
        {
            if (fAllTypes)
                return;

            if (type == typeof(kAllTypes))
                fAllTypes = true;
            else
                types.Add(RXObject.GetClass(type));
        }

        [return:MarshalAs(UnmanagedType.U1)]
        internal bool WorksWith(RXClass type)
        {
            if (fAllTypes)
                return true;

            // A class matches when it derives from any registered class, so registering a base
            // class also covers all of its subclasses.
            for (int i = 0; i < types.Count; ++i)
            {
                if (type.IsDerivedFrom((RXClass)types[i]))
                    return true;
            }

            return false;
        }
    }
}
