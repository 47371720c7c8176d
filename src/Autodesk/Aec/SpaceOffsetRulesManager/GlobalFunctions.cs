/*
 * Reports an exception by writing it to the trace listeners only, without rethrowing it.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System.Diagnostics;

    internal class GlobalFunctions
    {
        internal static void arx_exception(System.Exception e)
        {
            Trace.WriteLine(e);
        }
    }
}
