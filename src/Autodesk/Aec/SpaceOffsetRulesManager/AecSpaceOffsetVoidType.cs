/*
 * Void ring answers; ApplySpaceVoidRules keeps the last one other than NoChange.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public enum AecSpaceOffsetVoidType
    {
        NoChange,
        Adjacent,
        Center,
        Opposite,
        Remove
    }
}
