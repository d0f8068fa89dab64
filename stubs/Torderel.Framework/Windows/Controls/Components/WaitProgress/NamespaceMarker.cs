// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Controls.Components.WaitProgress (the wizards import it).
namespace Torderel.Framework.Windows.Controls.Components.WaitProgress
{
    internal static class NamespaceMarker
    {
    }
}
