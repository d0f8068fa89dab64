// Stand-in for the vendor framework's namespace Torderel.Framework.Windows.Forms.Controls.ExtendedControls.Presentation.Buttons (the export wizard imports it).
namespace Torderel.Framework.Windows.Forms.Controls.ExtendedControls.Presentation.Buttons
{
    internal static class NamespaceMarker
    {
    }
}
