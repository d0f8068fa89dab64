// Stand-in for the vendor framework's state of a collapsible panel.
namespace Torderel.Framework.Windows.Controls
{
    public enum ExtendedCollapsiblePanelState
    {
        Expanded,
        TitleCollapsed,
    }
}
