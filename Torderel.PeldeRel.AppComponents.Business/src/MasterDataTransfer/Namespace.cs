/*
 * Yields this namespace's name, the trace category of the master-data transfer managers.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
