// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Controls.ExtendedControls.Dialogs (the wizards import it).
namespace Torderel.Framework.Windows.Controls.ExtendedControls.Dialogs
{
    internal static class NamespaceMarker
    {
    }
}
