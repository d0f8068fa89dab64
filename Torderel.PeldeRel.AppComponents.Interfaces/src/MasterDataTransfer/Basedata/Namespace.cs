/*
 * The master-data transfer's base data as the wizard's pages see it.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.MasterDataTransfer.Basedata
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
