// Stands in for the framework namespace Torderel.Framework.Interop.Dynamic, which 002's IndexMaskPresentation imports and uses nothing of.
namespace Torderel.Framework.Interop.Dynamic
{
    internal static class NamespaceMarker
    {
    }
}
