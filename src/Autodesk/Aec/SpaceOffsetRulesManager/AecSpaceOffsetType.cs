/*
 * Bounding rule offsets; Keep ignores NoChange, so earlier answers stand.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public enum AecSpaceOffsetType
    {
        Adjacent,
        Center,
        Opposite,
        NoChange
    }
}
