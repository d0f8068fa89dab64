/*
 * Raised before the selection context menu is built; handlers add or remove entries in the list.
 */
using System;
using System.Collections.Generic;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class PrepareSelectionCompletedContextMenuEventArgs : EventArgs
    {
        public PrepareSelectionCompletedContextMenuEventArgs(IList<ContextMenuEntry> kontextMenuEntries)
        {
            KontextMenuEntries = kontextMenuEntries;
        }

        public IList<ContextMenuEntry> KontextMenuEntries { get; }
    }
}
