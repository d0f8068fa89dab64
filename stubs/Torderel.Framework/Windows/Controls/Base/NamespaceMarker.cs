// Stands in for the framework namespace Torderel.Framework.Windows.Controls.Base, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.Windows.Controls.Base
{
    internal static class NamespaceMarker
    {
    }
}
