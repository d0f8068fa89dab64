/*
 * The shared layer's identifier data model (the GUID/id pairs of the accounting system's master data); the GUID
 * assignment of the master-data transfer imports this namespace.
 */
namespace Torderel.PeldeRel.Shared.IdentifierDataModel
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
