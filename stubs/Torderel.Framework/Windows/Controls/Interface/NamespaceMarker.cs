// Stands in for the framework namespace Torderel.Framework.Windows.Controls.Interface, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.Windows.Controls.Interface
{
    internal static class NamespaceMarker
    {
    }
}
