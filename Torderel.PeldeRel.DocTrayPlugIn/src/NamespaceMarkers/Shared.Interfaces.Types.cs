// Marks the namespace Torderel.PeldeRel.Shared.Interfaces.Types, which 002's IndexMaskPresentation imports and no part fills.
namespace Torderel.PeldeRel.Shared.Interfaces.Types
{
    internal static class NamespaceMarker
    {
    }
}
