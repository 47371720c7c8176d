/*
 * Abstract rule type whose Apply returns opening offset information from space, adjacent space,
 * object and opening ids.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class AecBoundingOpeningRule : AecSpaceOffsetBaseRule
    {
        public abstract AecSpaceOffsetOpeningInfo Apply(ObjectId idSpace, ObjectId idAdjSpace, ObjectId idObject, ObjectId idOpening);
    }
}
