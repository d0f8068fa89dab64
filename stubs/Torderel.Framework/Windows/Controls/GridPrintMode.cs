// Stand-in for the vendor framework's grid print modes (WYSIWYG: as shown on screen).
namespace Torderel.Framework.Windows.Controls
{
    public enum GridPrintMode
    {
        WYSIWYG,
    }
}
