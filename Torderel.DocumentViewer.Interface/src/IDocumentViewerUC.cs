/*
 * The embeddable viewer control as hosts see it (the viewer control and the container's
 * MainWindow implement it): the selection context menu and its live-OCR entries.
 */
using System;
using Torderel.DocumentViewer.Contracts.Controls;

namespace Torderel.DocumentViewer.Interface
{
    public interface IDocumentViewerUC
    {
        event EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrepareSelectionCompletedContextMenu;

        EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry);

        void RemoveContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler);
    }
}
