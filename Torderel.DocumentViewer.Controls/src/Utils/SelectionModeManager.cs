/*
 * Puts a page viewer into image-selection mode while Ctrl is held and, when a selection completes,
 * shows a one-time context menu for copying the selected area. Two stored actions start and end
 * the mode, and the key handlers and the menu's own key handler call them. The
 * IsCurrentlySelecting flag controls whether OnKeyUp's end request is blocked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public class SelectionModeManager
    {
        private readonly DocumentViewer _documentViewer;
        /// <summary>
        /// Public so callers can invoke it directly. OnKeyUp instead goes through its request
        /// extensions, which the IsCurrentlySelecting setter blocks and unblocks.
        /// </summary>
        public readonly System.Action EndSelectionMode;
        private readonly System.Action _startSelectionMode;
        
        private bool _isCurrentlySelecting;
        
        public bool IsCurrentlySelecting
        {
            get => _isCurrentlySelecting;
            set
            {
                // Setting true blocks execution requests for EndSelectionMode and setting false
                // unblocks them, so this flag governs what OnKeyUp's request does.
                _isCurrentlySelecting = value;
                if (_isCurrentlySelecting)
                {
                    EndSelectionMode.BlockExecutionRequest();
                }
                else
                {
                    EndSelectionMode.UnblockExecutionRequest();
                }
            }   
        }

        public SelectionModeManager(DocumentViewer documentViewer, PageViewer pageViewer)
        {
            _documentViewer = documentViewer;
            EndSelectionMode = () =>
                {
                    documentViewer.ResetEventBubbling(FrameworkElement.ContextMenuOpeningEvent);
                    pageViewer.IsInImageSelectionMode = false;
                };
            _startSelectionMode = () =>
                {
                    pageViewer.IsInImageSelectionMode = true;
                    // Marking ContextMenuOpening handled at the document viewer keeps its regular
                    // context menu from opening while selection mode is active.
                    documentViewer.StopEventBubbling(FrameworkElement.ContextMenuOpeningEvent);
                };
        }

        public void OnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            if (IsStrgKey(keyEventArgs))
            {
                EndSelectionMode.RequestExecution();
            }
        }

        public void OnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (IsStrgKey(keyEventArgs))
            {
                _startSelectionMode();
            }
        }

        private static bool IsStrgKey(KeyEventArgs keyEventArgs)
        {
            return keyEventArgs.Key == Key.RightCtrl || keyEventArgs.Key == Key.LeftCtrl;
        }

        private void CopyToClipboard(ContextMenuClickArgs args)
        {
            // The using disposes the selection bitmap once its JPEG bytes are on the clipboard, so
            // the bitmap in these click args cannot be used after this entry runs.
            using (var bitmap = args.Bitmap)
            {
                ClipboardWrapper.SetImage(bitmap.JpegBytes.ToBitmapSource());
            }
        }

        public void HandlePageViewerImageSelectionCompletedEvent(
            object sender, ImageSelectionCompletedEventArgs imageSelectionCompletedEventArgs)
        {
            IList<ContextMenuEntry> entrySet = new List<ContextMenuEntry>
            {
                new ContextMenuEntry(
                    "Bildausschnitt in die Zwischenablage kopieren",
                    CopyToClipboard),
                new ContextMenuEntry(
                    "Abbrechen",
                    _ => { })
            };
            // The same list instance is passed to subscribers before the menu is built, so entries
            // they add or remove show up in the menu.
            var contextMenuEventArgs = new PrepareSelectionCompletedContextMenuEventArgs(entrySet);
            _documentViewer.OnPrepareSelectionCompletedContextMenu(contextMenuEventArgs);

            // The click args are captured once here from the completed selection and the active
            // document part's file definition.
            var menu = ContextMenuFactories.BuildContextMenu(entrySet, new ContextMenuClickArgs
            {
                Bitmap = imageSelectionCompletedEventArgs.Bitmap,
                Dpi = imageSelectionCompletedEventArgs.Dpi,
                PageNumber = imageSelectionCompletedEventArgs.PageNumber,
                UnrotatedSelectionRectangle = imageSelectionCompletedEventArgs.UnrotatedSelectionRect,
                SelectionRectangle = imageSelectionCompletedEventArgs.SelectionRect,
                PageSize = imageSelectionCompletedEventArgs.OriginalPageSize,
                OriginalDocumentDefinition = _documentViewer.ActiveDocumentPart.FileDefinition,
                RotationAngleOfPage = imageSelectionCompletedEventArgs.RotationAngleOfPage
            });

            // Releasing Ctrl while the menu receives key input calls EndSelectionMode directly
            // rather than through RequestExecution.
            KeyEventHandler strgKeyReleasedHandler =  (s,args) =>
            {
                if (IsStrgKey(args))
                {
                    EndSelectionMode();
                }
            };
            menu.KeyUp += strgKeyReleasedHandler;
            // On close the selection rectangle is hidden and the key handler is removed, so later
            // key-ups on this menu object no longer end selection mode.
            menu.Closed += (o, args) =>
            {
                imageSelectionCompletedEventArgs.HideSelectionRect();
                menu.KeyUp -= strgKeyReleasedHandler;
            };
            // The menu replaces the viewer's context menu only until it closes, and it is opened
            // at once instead of waiting for a right click.
            _documentViewer.ReplaceContextMenuForOneShowing(menu);

            menu.IsOpen = true;
        }
    }
}
