/*
 * One entry of the selection context menu: its header and what a click does.
 */
using System;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class ContextMenuEntry
    {
        public ContextMenuEntry(object contextMenuHeader, Action<ContextMenuClickArgs> onClickAction)
        {
            ContextMenuHeader = contextMenuHeader;
            OnClickAction = onClickAction;
        }

        public object ContextMenuHeader { get; set; }

        public Action<ContextMenuClickArgs> OnClickAction { get; set; }
    }
}
