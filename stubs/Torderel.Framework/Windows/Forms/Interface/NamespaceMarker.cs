// Stands in for the framework namespace Torderel.Framework.Windows.Forms.Interface, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.Windows.Forms.Interface
{
    internal static class NamespaceMarker
    {
    }
}
