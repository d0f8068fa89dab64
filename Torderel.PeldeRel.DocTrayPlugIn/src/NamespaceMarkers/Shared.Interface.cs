// Marks the namespace Torderel.PeldeRel.Shared.Interface, which 002's global settings work item imports and no part fills.
namespace Torderel.PeldeRel.Shared.Interface
{
    internal static class NamespaceMarker
    {
    }
}
