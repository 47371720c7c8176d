/*
 * Abstract rule applied to a whole space, returning a result from its id.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class AecSpaceRule : AecSpaceOffsetBaseRule
    {
        public abstract AecSpaceRuleResult Apply(ObjectId idSpace);

        /// <summary>
        /// By default no boundary is supplied and null is returned; subclasses may override this to
        /// derive one from the base profile.
        /// </summary>
        public virtual Autodesk.Aec.Geometry.Profile GetBoundary(ObjectId idSpace, Autodesk.Aec.Geometry.Profile baseProfile)
        {
            return null;
        }
    }
}
