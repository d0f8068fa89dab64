// Stand-in for the vendor framework's extended table layout panel: a WinForms TableLayoutPanel.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedTableLayoutPanel : TableLayoutPanel
    {
    }
}
