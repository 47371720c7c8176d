/*
 * Mirrors the native boundary types value for value, so casts keep each meaning.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    internal enum AecSpaceOffsetBoundaryTypeManaged
    {
        kNet = global::AecSpaceOffsetBoundaryType.kNet,
        kGross = global::AecSpaceOffsetBoundaryType.kGross,
        kUsable = global::AecSpaceOffsetBoundaryType.kUsable
    }
}
