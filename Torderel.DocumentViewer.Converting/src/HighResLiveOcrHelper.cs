/*
 * Adds a high-resolution variant of a context menu entry to the document viewer's selection menu.
 * Registering hooks the viewer's PrepareSelectionCompletedContextMenu event so that every time the
 * menu is built, a wrapped entry is inserted at the top. Clicking it re-renders the selected area
 * at 300 dpi through ConversionHelper and passes the new bitmap to the entry's own action. The
 * handler returned at registration must be kept, because deregistering needs that same delegate.
 */
using System;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Interface;
using ContextMenuEntry = Torderel.DocumentViewer.Contracts.Controls.ContextMenuEntry;

// ReSharper disable once CheckNamespace
namespace Torderel.DocumentViewer.Converting
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Provides methods for high resolution OCR.
    /// </summary>
    public static class HighResLiveOcrHelper
    {
        /// <summary>
        /// Used to remove the high resolution function from viewer..
        /// </summary>
        /// <param name="eventHandler">The event handler.</param>
        /// <param name="documentViewer">The document viewer.</param>
        public static void DeregisterForSelectionCompleted(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler, IDocumentViewerUC documentViewer)
        {
            // Removes only the exact delegate instance returned by
            // PrependContextMenuEntryForLiveOcr; an instance that was never added leaves the event
            // unchanged.
            documentViewer.PrepareSelectionCompletedContextMenu -= eventHandler;
        }

        /// <summary>
        /// Prepends the context menu entry for live OCR.
        /// </summary>
        /// <param name="contextMenuEntry">The context menu entry.</param>
        /// <param name="documentViewer">The document viewer.</param>
        /// <returns>EventHandler</returns>
        public static EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry, IDocumentViewerUC documentViewer)
        {
            // Each time the event is raised, a new wrapped entry goes in at index 0; registering
            // the same entry twice puts two copies in the menu.
            var eventHandler =
                new EventHandler<PrepareSelectionCompletedContextMenuEventArgs>(
                (sender, args) =>
                {
                    args.KontextMenuEntries.Insert(0, AddHighResConversion(contextMenuEntry));
                });

            documentViewer.PrepareSelectionCompletedContextMenu += eventHandler;

            return eventHandler;

        }

        private static ContextMenuEntry AddHighResConversion(ContextMenuEntry contextMenuEntry)
        {
            // Keeps the original header and swaps only the click action for one that converts the
            // selection first.
            return new ContextMenuEntry(
                contextMenuEntry.ContextMenuHeader,
                args => Prepend(args, contextMenuEntry.OnClickAction));
        }

        private static void Prepend(ContextMenuClickArgs contextMenuClickArgs, Action<ContextMenuClickArgs> action)
        {
            // The rendering runs synchronously in the click handler; if it throws, the original
            // action is never called.
            var converted = ConversionHelper.ConvertSelectionOfPage(contextMenuClickArgs);

            // Copies every field of the click arguments, replacing the bitmap with the
            // high-resolution crop and the dpi with the 300 it was rendered at.
            ContextMenuClickArgs highResArgs = new ContextMenuClickArgs
            {
                Bitmap = converted,
                Dpi = 300,
                PageNumber = contextMenuClickArgs.PageNumber,
                PageSize = contextMenuClickArgs.PageSize,
                RotationAngleOfPage = contextMenuClickArgs.RotationAngleOfPage,
                SelectionRectangle = contextMenuClickArgs.SelectionRectangle,
                OriginalDocumentDefinition = contextMenuClickArgs.OriginalDocumentDefinition,
                UnrotatedSelectionRectangle = contextMenuClickArgs.UnrotatedSelectionRectangle,
            };
            action(highResArgs);
        }
    }
}
