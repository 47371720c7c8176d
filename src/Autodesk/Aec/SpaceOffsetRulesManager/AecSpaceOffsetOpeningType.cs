/*
 * Offsets an opening rule returns; ApplyBoundingOpeningRules skips NotApplicable answers and
 * returns NotApplicable when none applies.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public enum AecSpaceOffsetOpeningType
    {
        WallAdjacent,
        WallCenter,
        WallOpposite,
        FrameAdjacent,
        FrameCenter,
        FrameOpposite,
        PanelAdjacent,
        PanelCenter,
        PanelOpposite,
        OpeningOwner,
        OpeningBaseCurve,
        NotApplicable
    }
}
