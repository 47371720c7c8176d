/*
 * Abstract rule type whose Apply returns offset information from a space id, an object id and an
 * adjacent space id.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class AecBoundingAdjacencyRule : AecSpaceOffsetBaseRule
    {
        public abstract AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject, ObjectId idAdjSpace);
    }
}
