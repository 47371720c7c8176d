/*
 * Abstract rule type whose Apply returns offset information from a space id and an object id.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public abstract class AecBoundingObjectRule : AecSpaceOffsetBaseRule
    {
        public abstract AecSpaceOffsetInfo Apply(ObjectId idSpace, ObjectId idObject);
    }
}
