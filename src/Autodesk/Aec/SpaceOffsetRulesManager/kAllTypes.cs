/*
 * Marker type: registering it with RegisterType makes a rule work with every class.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    public class kAllTypes
    {
    }
}
