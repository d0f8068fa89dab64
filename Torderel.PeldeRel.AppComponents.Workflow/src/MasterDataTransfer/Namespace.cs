/*
 * Yields this namespace's name, the trace category of the master-data transfer work items and services.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
