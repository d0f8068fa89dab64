/*
 * Adds a context-menu entry after a selection is completed. Clicking the entry first re-renders
 * the selected area through an IConvertingEngine at a chosen resolution, then runs the entry's own
 * action with the new bitmap. RegisterForSelectionCompleted hooks a handler onto the viewer's
 * PrepareSelectionCompletedContextMenu event and returns it. DeregisterForSelectionCompleted needs
 * that same delegate to unhook it. The public members are marked obsolete with error set to true,
 * so any code that references them fails to compile.
 */
using System;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Interface;

namespace Torderel.DocumentViewer.Converting
{
    [Obsolete("", true)]
    public class HighResolutionLiveOcr
    {
        private int RequestedDpi { get; set; }

        /// <summary>
        /// The resolution and engine are fixed at construction and captured by every entry built
        /// later.
        /// </summary>
        private IConvertingEngine ConvertingEngine { get; set; }

        [Obsolete("", true)]
        public HighResolutionLiveOcr(int requestedDpi, IConvertingEngine convertingEngine)
        {
            RequestedDpi = requestedDpi;
            ConvertingEngine = convertingEngine;
        }

        [Obsolete("", true)]
        public EventHandler<PrepareSelectionCompletedContextMenuEventArgs> RegisterForSelectionCompleted(ContextMenuEntry contextMenuEntry, IDocumentViewerUC documentViewer)
        {
            // A new lambda is built on each call, and unsubscribing needs this exact instance, so
            // callers must keep the return value.
            var handler = DocumentViewerOnPrepareSelectionCompletedContextMenu(contextMenuEntry);
            documentViewer.PrepareSelectionCompletedContextMenu += handler;
            return handler;
        }

        [Obsolete("", true)]
        public static void DeregisterForSelectionCompleted(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler, IDocumentViewerUC documentViewer)
        {
            documentViewer.PrepareSelectionCompletedContextMenu -= eventHandler;
        }
        
        private EventHandler<PrepareSelectionCompletedContextMenuEventArgs> DocumentViewerOnPrepareSelectionCompletedContextMenu(ContextMenuEntry contextMenuEntry)
        {
            // Runs each time the menu is prepared and appends a fresh wrapped entry, leaving the
            // supplied entry untouched; registering twice adds two entries per menu.
            return (sender, args) => args.KontextMenuEntries.Add(GetContextMenuEntryForConversionToHigherResolution(contextMenuEntry));
        }

        private ContextMenuEntry GetContextMenuEntryForConversionToHigherResolution(ContextMenuEntry contextMenuEntry)
        {
            return new ContextMenuEntry(contextMenuEntry.ContextMenuHeader, PrependConversion(contextMenuEntry.OnClickAction, RequestedDpi, ConvertingEngine));
        }

        [Obsolete("", true)]
        public static Action<ContextMenuClickArgs> PrependConversion(Action<ContextMenuClickArgs> action, int requestedDpi, IConvertingEngine convertingEngine)
        {
            // Captures the action, resolution and engine so the conversion happens on each click,
            // not when the entry is built.
            return clickArgs => PrependConversion(clickArgs, action, requestedDpi, convertingEngine);
        }

        private static void PrependConversion(ContextMenuClickArgs contextMenuClickArgs, Action<ContextMenuClickArgs> action, int requestedDpi, IConvertingEngine convertingEngine)
        {
            var bitmapWrapper = Convert(contextMenuClickArgs.OriginalDocumentDefinition.FileUrl.LocalPath,
                contextMenuClickArgs.PageNumber,
                contextMenuClickArgs.UnrotatedSelectionRectangle,
                contextMenuClickArgs.RotationAngleOfPage,
                contextMenuClickArgs.Dpi,
                requestedDpi,
                convertingEngine);
            // The click arguments are rebuilt with the new bitmap and copied page, selection and
            // document fields; only the fields set here reach the wrapped action.
            var convertedClickArgs = new ContextMenuClickArgs()
            {
                Bitmap = bitmapWrapper,
                Dpi = requestedDpi,
                PageNumber = contextMenuClickArgs.PageNumber,
                PageSize = contextMenuClickArgs.PageSize,
                RotationAngleOfPage = contextMenuClickArgs.RotationAngleOfPage,
                SelectionRectangle = contextMenuClickArgs.SelectionRectangle,
                OriginalDocumentDefinition = contextMenuClickArgs.OriginalDocumentDefinition,
                UnrotatedSelectionRectangle = contextMenuClickArgs.UnrotatedSelectionRectangle
            };
            // The original action runs only after the conversion returned; if the engine throws,
            // the exception propagates and the action is skipped.
            action(convertedClickArgs);
        }

        private static BitmapWrapper Convert(string path, int pageNumber, System.Windows.Rect rect, int rotationAngle, int originalDpi, int requestedDpi, IConvertingEngine convertingEngine)
        {
            // The unrotated selection is rescaled from the click's Dpi to requestedDpi because the
            // page is converted at requestedDpi; the out value is discarded.
            var bitmapWrapper = ConversionHelper.ConvertSelectionOfPage(path, pageNumber, requestedDpi, out _, rect.ScaleToResolution(originalDpi, requestedDpi), convertingEngine);
            // Rotation is applied afterwards because the rectangle passed in is the unrotated one.
            bitmapWrapper.Rotate(rotationAngle);
            return bitmapWrapper;
        }
    }
}
