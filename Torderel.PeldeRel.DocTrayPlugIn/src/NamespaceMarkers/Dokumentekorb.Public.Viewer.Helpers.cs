// Marks the namespace PeldeRel.Dokumentekorb.Public.Viewer.Helpers, which 002's IndexMaskPresentation imports and no part fills.
namespace PeldeRel.Dokumentekorb.Public.Viewer.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
