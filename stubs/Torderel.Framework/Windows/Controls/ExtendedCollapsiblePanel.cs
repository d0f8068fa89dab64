// Stand-in for the vendor framework's collapsible panel: a panel with a caption whose content can be folded away.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedCollapsiblePanel : Panel
    {
    }
}
