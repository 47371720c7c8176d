/*
 * A space rule's verdict; ApplySpaceRule gives Calculate when no rule matches.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public enum AecSpaceRuleResult
    {
        Calculate,
        NoBoundary,
        CustomBoundary
    }
}
