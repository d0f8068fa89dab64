/*
 * Exposes the containing namespace's name as the trace category for error records.
 */
namespace Torderel.PeldeRel.AppComponents.MasterDataTransfer
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
