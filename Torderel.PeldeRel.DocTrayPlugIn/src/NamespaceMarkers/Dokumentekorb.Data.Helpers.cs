// Marks the namespace PeldeRel.Dokumentekorb.Data.Helpers, which 002's IndexMaskPresentation imports and no part fills.
namespace PeldeRel.Dokumentekorb.Data.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
