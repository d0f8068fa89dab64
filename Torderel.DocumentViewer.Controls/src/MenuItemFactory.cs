/*
 * Builds preconfigured ContextMenuItem and ToolbarMenuButton instances from an icon, tooltip,
 * enabled flag, optional click handler and, for the context item, a header. The context item shows
 * the icon in Icon, while the toolbar button uses it as its whole Content.
 */
using Torderel.DocumentViewer.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Enables the build of a custom menu-item.
    /// </summary>
    public static class MenuItemFactory
    {
        /// <summary>
        /// Builds a custom menu-item.
        /// </summary>
        /// <param name="header">Header name of an entry in the menu.</param>
        /// <param name="onClick">Method to call on-click.</param>
        /// <param name="icon">Icon image.</param>
        /// <param name="toolTip">Tooltip text.</param>
        /// <param name="isEnabled">Flags if the menu-item is clickable.</param>
        /// <returns></returns>
        public static ContextMenuItem BuildContextMenuItem(string header, RoutedEventHandler onClick, Image icon, string toolTip, bool isEnabled)
        {
            // The Image becomes a child of the item, and a WPF element can have only one visual
            // parent, so each call needs its own Image instance.
            var menuItem = new ContextMenuItem
            {
                Header = header,
                Icon = icon,
                ToolTip = toolTip,
                IsEnabled = isEnabled
            };

            // A null handler is allowed; the item is then built without a Click handler.
            if(onClick != null)
            {
                menuItem.Click += onClick;
            }
            
            return menuItem;
        }

        public static ToolbarMenuButton BuildToolBarMenuItem( RoutedEventHandler onClick, Image icon, string toolTip, bool isEnabled)
        {
            var menuItem = new ToolbarMenuButton
            {
                Content = icon,
                ToolTip = toolTip,
                IsEnabled = isEnabled
            };

            if (onClick != null)
            {
                menuItem.Click += onClick;
            }

            return menuItem;
        }

    }
}
