// Marks the namespace Torderel.PeldeRel.Logging, which 002's global settings work item imports and no part fills.
namespace Torderel.PeldeRel.Logging
{
    internal static class NamespaceMarker
    {
    }
}
