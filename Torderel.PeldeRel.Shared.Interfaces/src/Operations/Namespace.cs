/*
 * The namespace Torderel.PeldeRel.Shared.Interfaces.Operations, which the multi-index debtor/creditor field handler
 * (046) imports; none of its types are in the repository or used by a part in the build.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Operations
{
    internal static class NamespaceMarker
    {
    }
}
