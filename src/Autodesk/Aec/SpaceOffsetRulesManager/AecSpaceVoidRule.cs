/*
 * Abstract rule whose Apply returns void offset information for one ring of a space.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class AecSpaceVoidRule : AecSpaceOffsetBaseRule
    {
        public abstract AecSpaceOffsetVoidInfo Apply(ObjectId idSpace, Autodesk.Aec.Geometry.Ring ring);
    }
}
