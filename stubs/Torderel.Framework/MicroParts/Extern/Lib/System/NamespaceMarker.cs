// Stands in for the framework namespace Torderel.Framework.MicroParts.Extern.Lib.System, which 002's IndexMaskPresentation imports and uses nothing of.
namespace Torderel.Framework.MicroParts.Extern.Lib.System
{
    internal static class NamespaceMarker
    {
    }
}
