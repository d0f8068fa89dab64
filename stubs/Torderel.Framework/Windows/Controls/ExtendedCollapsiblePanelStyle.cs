// Stand-in for the vendor framework's look of a collapsible panel.
namespace Torderel.Framework.Windows.Controls
{
    public enum ExtendedCollapsiblePanelStyle
    {
        Default,
    }
}
