/*
 * Builds a WPF context menu from a list of entries. Each entry becomes a MenuItem with its header
 * and a click handler that calls the entry's action. Every handler receives the same
 * click-arguments object.
 */
using Torderel.DocumentViewer.Contracts.Controls;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class ContextMenuFactories
    {
        /// <summary>
        /// Items are added in list order. The given args instance is shared by every item's click
        /// handler.
        /// </summary>
        [NotNull, Pure]
        public static ContextMenu BuildContextMenu([NotNull] this IList<ContextMenuEntry> contextMenuEntries, [NotNull] ContextMenuClickArgs contextMenuClickArgsFactory)
        {
            var contextMenu = new ContextMenu();
            foreach (var contextMenuEntry in contextMenuEntries)
            {
                contextMenu.Items.Add(BuildMenuItemFromEntry(contextMenuEntry, contextMenuClickArgsFactory));
            }
            return contextMenu;
        }

        /// <summary>
        /// An entry with a null OnClickAction still produces an item, which does nothing when
        /// clicked. The action is read at click time, so a later change to the entry is used.
        /// </summary>
        [NotNull, Pure]
        private static MenuItem BuildMenuItemFromEntry([NotNull] this ContextMenuEntry contextMenuEntry, [NotNull] ContextMenuClickArgs contextMenuClickArgs)
        {
            var menuItem = new MenuItem
            {
                Header = contextMenuEntry.ContextMenuHeader
            };

            menuItem.Click += (sender, args) =>
            {
                if (contextMenuEntry.OnClickAction != null)
                {
                    contextMenuEntry.OnClickAction.Invoke(contextMenuClickArgs);
                }
            };

            return menuItem;
        }
    }
}
