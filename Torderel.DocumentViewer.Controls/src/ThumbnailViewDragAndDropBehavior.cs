/*
 * Turns a ThumbnailViewer into a drag-and-drop surface for reordering the pages of the active
 * document. A left press records the start point and uses AllowDrop to decide whether the pressed
 * page may move. A mouse move past the system drag threshold then starts DoDragDrop with the page
 * as PageBase data. While dragging, DragEnter and DragOver keep a floating preview on the
 * DocumentViewer's adorner layer and an insertion marker on the viewer's own layer, and they
 * reject targets outside the dragged page's document part. Drop reorders both the part's pages and
 * the document's full page list, then rewrites ModifiedPage entries so moved pages record their
 * new positions.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.DragAndDrop;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils;
using Microsoft.Xaml.Behaviors;
using DataObject = System.Windows.DataObject;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Handlers are wired to ThumbnailViewer only once both ThumbnailViewer and DocumentViewer are
    /// set, so attaching the behavior and binding DocumentViewer may happen in either order. The
    /// fields below carry state from the mouse press through the drag to the drop.
    /// </summary>
    public class ThumbnailViewDragAndDropBehavior : Behavior<ThumbnailViewer>
    {
        /// <summary>
        /// Press position in DocumentViewer coordinates. The mouse-move handler measures from it
        /// against the same reference element, so both points must keep using DocumentViewer.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Floating preview of the dragged thumbnail, created lazily on the first DragOver. It is
        /// destroyed on drop, on leaving the viewer or on an invalid target, so null means no
        /// preview is shown.
        /// </summary>
        private DragAdorner _dragAdorner;
        /// <summary>
        /// Insertion marker on the ThumbnailViewer's adorner layer. DragOver removes the previous
        /// marker before creating the next one, and DragLeave and Drop remove it and set the field
        /// to null.
        /// </summary>
        private InsertionAdorner _insertionAdorner;
        private IDocumentPart _selectedDocumentPart;
        /// <summary>
        /// Container of the thumbnail under the left press. The mouse-move handler starts a drag
        /// only while the pointer is over this same container, so a press on one thumbnail followed
        /// by a move over another starts nothing.
        /// </summary>
        private ThumbnailViewerItem _startThumbnailViewerItem;

        /// <summary>
        /// Defaults to null and is filled with AssociatedObject in OnAttached. All event wiring and
        /// AllowDrop changes go through this property.
        /// </summary>
        public static readonly DependencyProperty ThumbnailViewerProperty = DependencyProperty.Register(nameof(ThumbnailViewer),
            typeof(ThumbnailViewer),
            typeof(ThumbnailViewDragAndDropBehavior),
            new PropertyMetadata(null));

        public ThumbnailViewer ThumbnailViewer
        {
            get => (ThumbnailViewer)GetValue(ThumbnailViewerProperty);
            set => SetValue(ThumbnailViewerProperty, value);
        }

        /// <summary>
        /// Any change, including setting it to null, calls ActivateDragAndDrop, which rewires the
        /// handlers only when both viewers are present.
        /// </summary>
        public static readonly DependencyProperty DocumentViewerProperty = DependencyProperty.Register(nameof(DocumentViewer),
            typeof(DocumentViewer),
            typeof(ThumbnailViewDragAndDropBehavior),
            new PropertyMetadata(OnDocumentViewerPropertyChanged));

        private static void OnDocumentViewerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ThumbnailViewDragAndDropBehavior)d).ActivateDragAndDrop();
        }

        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer)GetValue(DocumentViewerProperty);
            set => SetValue(DocumentViewerProperty, value);
        }

        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register(nameof(AllowEditing),
            typeof(bool),
            typeof(ThumbnailViewDragAndDropBehavior),
            new PropertyMetadata(false));

        public bool AllowEditing
        {
            get => (bool)GetValue(AllowEditingProperty);
            set => SetValue(AllowEditingProperty, value);
        }

        /// <summary>
        /// ThumbnailViewer must be assigned before ActivateDragAndDrop, which returns early while
        /// it is null. If DocumentViewer is still unset here, the property-changed callback does
        /// the wiring later. AllowDrop stays false until a left press on a draggable page sets it
        /// to true.
        /// </summary>
        protected override void OnAttached()
        {
            ThumbnailViewer = AssociatedObject;
            ActivateDragAndDrop();
            // Set the AllowDrop to false as soon as we attach the behavior to Allow the AdornerLayer to get Drop events.
            ThumbnailViewer.AllowDrop = false;
            base.OnAttached();
        }

        /// <summary>
        /// Removes every handler this behavior added and sets AllowDrop to false, so the viewer
        /// stops acting as a drop target.
        /// </summary>
        protected override void OnDetaching()
        {
            UnsubscribeDragEvents();
            base.OnDetaching();
        }

        /// <summary>
        /// Unsubscribing first means repeated calls, from OnAttached and from each DocumentViewer
        /// change, leave exactly one subscription per event, since removing a handler that was
        /// never added does nothing.
        /// </summary>
        private void ActivateDragAndDrop()
        {
            if (ThumbnailViewer == null)
            {
                return;
            }

            if (DocumentViewer == null)
            {
                UnsubscribeDragEvents();
                return;
            }

            UnsubscribeDragEvents();
            SubscribeToDragEvents();
        }

        /// <summary>
        /// AllowDrop must be true for WPF to raise DragEnter, DragOver, DragLeave and Drop on the
        /// viewer. The preview mouse events fire in the tunnelling phase, before child elements
        /// inside the thumbnails can handle the press or move.
        /// </summary>
        private void SubscribeToDragEvents()
        {
            ThumbnailViewer.AllowDrop = true;
            ThumbnailViewer.DragEnter += ThumbnailViewer_DragEnter;
            ThumbnailViewer.Drop += ThumbnailViewer_Drop;
            ThumbnailViewer.PreviewMouseMove += ThumbnailViewer_PreviewMouseMove;
            ThumbnailViewer.PreviewMouseLeftButtonDown += ThumbnailViewer_PreviewMouseLeftButtonDown;
            ThumbnailViewer.DragOver += ThumbnailViewer_DragOver;
            ThumbnailViewer.DragLeave += ThumbnailViewer_DragLeave;
        }

        private void UnsubscribeDragEvents()
        {
            ThumbnailViewer.AllowDrop = false;
            ThumbnailViewer.DragEnter -= ThumbnailViewer_DragEnter;
            ThumbnailViewer.Drop -= ThumbnailViewer_Drop;
            ThumbnailViewer.PreviewMouseMove -= ThumbnailViewer_PreviewMouseMove;
            ThumbnailViewer.PreviewMouseLeftButtonDown -= ThumbnailViewer_PreviewMouseLeftButtonDown;
            ThumbnailViewer.DragOver -= ThumbnailViewer_DragOver;
            ThumbnailViewer.DragLeave -= ThumbnailViewer_DragLeave;
        }

        /// <summary>
        /// Returns false when dropTargetPage is not in the given part, and cancels the current drag
        /// position. The effect becomes None, so the cursor shows no-drop, and the preview is
        /// destroyed; the next DragOver recreates it. Example: dragging a page of part A over a
        /// page of part B returns false. selectedDocumentPart must not be null.
        /// </summary>
        private bool CheckIfDocumentPartContainsDropTarget(DragEventArgs e,
            IDocumentPart selectedDocumentPart,
            PageBase dropTargetPage)
        {
            // Prevent reordering of pages between document parts.
            if (!selectedDocumentPart.Pages.Contains(dropTargetPage))
            {
                e.Effects = DragDropEffects.None;
                _dragAdorner?.Destroy();
                _dragAdorner = null;
                e.Handled = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// DragLeave is also raised when the pointer moves between child elements inside the
        /// viewer. So the insertion marker is always removed, but the preview is destroyed only
        /// when the hit test finds no visual of the viewer under the pointer, as when the pointer
        /// has left it.
        /// </summary>
        private void ThumbnailViewer_DragLeave(object sender, DragEventArgs e)
        {
            if (_insertionAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(ThumbnailViewer).Remove(_insertionAdorner);
                _insertionAdorner = null;
            }

            var hitTest = VisualTreeHelper.HitTest(ThumbnailViewer, e.GetPosition(ThumbnailViewer));

            if (hitTest == null)
            {
                _dragAdorner?.Destroy();
                _dragAdorner = null;
            }
        }

        /// <summary>
        /// Runs repeatedly while the pointer moves over the viewer. It keeps the preview under the
        /// cursor, checks that the target stays within the dragged page's part, and redraws the
        /// insertion marker at the computed insert index.
        /// </summary>
        private void ThumbnailViewer_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(PageBase)) == false)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            // Identify the page which is the target of the drop operation.
            var dropTargetPageRepresentation = e.OriginalSource.GetVisualAncestor<ThumbnailViewerItem>();

            // We need to get the page object here because could introduce a new page index until the drop operation is actually completed.
            var draggedPage = e.Data.GetData(typeof(PageBase)) as PageBase;

            // Create the DragAdorner if it does not exist.
            if (_dragAdorner == null)
            {
                var visualContainer = ThumbnailViewer.ItemContainerGenerator.ContainerFromItem(draggedPage) as ThumbnailViewerItem;

                // If the drag source container does not exist in hierachy, it is null.
                var adornerLayer = AdornerLayer.GetAdornerLayer(DocumentViewer);
                // The preview goes on the DocumentViewer's adorner layer rather than the thumbnail
                // list's, so it can follow the pointer across the whole viewer. Positions passed
                // to UpdatePosition are always relative to DocumentViewer.
                _dragAdorner = new DragAdorner(DocumentViewer, visualContainer, adornerLayer);
                var position = e.GetPosition(DocumentViewer);
                _dragAdorner.UpdatePosition(position.X, position.Y);
            }
            else
            {
                var curPos = e.GetPosition(DocumentViewer);
                _dragAdorner.UpdatePosition(curPos.X, curPos.Y);
            }

            // Pointer over a thumbnail: the insert index depends on which half of it the pointer
            // is in, measured along the list's orientation.
            if (dropTargetPageRepresentation != null)
            {
                // Identify the target page of the drop operation.
                var dropTargetPage = dropTargetPageRepresentation.DataContext as PageBase;

                // The selected document part can be found using the dragged page, because it must always be in the currently selected document part.
                var selectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .FirstOrDefault(x => x.Pages.Contains(draggedPage));

                if (!CheckIfDocumentPartContainsDropTarget(e, selectedDocumentPart, dropTargetPage))
                {
                    return;
                }

                var position = e.GetPosition(dropTargetPageRepresentation);

                // we need the index from document view to determine where the page shoudl be inserted/moved.
                int indexToInsert = 0;

                // The first half inserts before the target and the second half after it. Example
                // with five items: the second half of item 2 gives index 3 and moves the marker to
                // item 3's container. The second half of item 4, the last, gives index 5, equal to
                // Items.Count, and keeps the marker on item 4.
                if (DragAndDropHelper.IsInFirstHalfOfDropTarget(dropTargetPageRepresentation,
                    position,
                    DragAndDropHelper.HasHorizontalOrientation(ThumbnailViewer)))
                {
                    indexToInsert = ThumbnailViewer.ItemContainerGenerator.IndexFromContainer(dropTargetPageRepresentation);
                }
                else
                {
                    var index = ThumbnailViewer.ItemContainerGenerator.IndexFromContainer(dropTargetPageRepresentation);

                    if (index + 1 < ThumbnailViewer.Items.Count)
                    {
                        // adjust drop target container if position is in the second half of the target container
                        dropTargetPageRepresentation =
                            ThumbnailViewer.ItemContainerGenerator.ContainerFromIndex(index + 1) as ThumbnailViewerItem;

                        indexToInsert = index + 1;
                    }
                    else
                    {
                        indexToInsert = ThumbnailViewer.Items.Count;
                    }
                }

                // The marker is placed on the ThumbnailViewer's own adorner layer, unlike the
                // preview.
                var adornerLayer = AdornerLayer.GetAdornerLayer(ThumbnailViewer);

                // Remove old InsertionAdorner
                if (_insertionAdorner != null)
                {
                    adornerLayer.Remove(_insertionAdorner);
                    _insertionAdorner = null;
                }

                // add border
                _insertionAdorner = new InsertionAdorner(ThumbnailViewer,
                    dropTargetPageRepresentation,
                    indexToInsert,
                    adornerLayer);
            }
            else
            {
                // add border at end
                var targetPageRepresentation =
                        ThumbnailViewer.ItemContainerGenerator.ContainerFromIndex(ThumbnailViewer.Items.Count - 1) as ThumbnailViewerItem;

                // Pointer over the viewer but not over any thumbnail, such as the space after the
                // last one. The marker goes after the last item, and the drop is rejected if that
                // last page belongs to a different part than the dragged page.
                var dropTargetPage = targetPageRepresentation.DataContext as PageBase;

                // The selected document part can be found using the dragged page, because it must always be in the currently selected document part.
                var selectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .FirstOrDefault(x => x.Pages.Contains(draggedPage));

                if (!CheckIfDocumentPartContainsDropTarget(e, selectedDocumentPart, dropTargetPage))
                {
                    return;
                }

                // Items.Count means insertion after every item, the same value the second-half
                // case gives for the last item.
                var indexToInsert = ThumbnailViewer.Items.Count;

                var adornerLayer = AdornerLayer.GetAdornerLayer(ThumbnailViewer);

                // Remove old InsertionAdorner
                if (_insertionAdorner != null)
                {
                    adornerLayer.Remove(_insertionAdorner);
                    _insertionAdorner = null;
                }

                _insertionAdorner = new InsertionAdorner(ThumbnailViewer,
                    targetPageRepresentation,
                    indexToInsert,
                    adornerLayer);
            }
        }

        /// <summary>
        /// Decides on each left press whether the viewer may accept a drop. AllowDrop ends false
        /// unless the press is on a thumbnail whose page is not an error or unknown page, whose
        /// part is not read-only, and while DocumentViewer allows editing. Because the drag events
        /// reach the viewer only with AllowDrop true, this is where forbidden pages are blocked.
        /// </summary>
        private void ThumbnailViewer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Stored in DocumentViewer coordinates to match the mouse-move measurement.
            _startPoint = e.GetPosition(DocumentViewer);

            // We need to find the specific page Representation control within the control output, because the hierarchy could be (TextBlock -> Control -> Border -> Grid -> Border -> ...).
            _startThumbnailViewerItem = e.OriginalSource.GetVisualAncestor<ThumbnailViewerItem>();

            if (_startThumbnailViewerItem == null)
            {
                ThumbnailViewer.AllowDrop = false;
                return;
            }

            // ItemFromContainer gives the page bound to the pressed container, and the cast
            // requires the viewer's items to be PageBase.
            var draggedPage = (PageBase)ThumbnailViewer.ItemContainerGenerator.ItemFromContainer(_startThumbnailViewerItem);

            // if the page don't exist or the page is an error page or the page is an unknown page remove the page from drag drop operation
            if (draggedPage == null || draggedPage.GetType() == typeof(ConvertingErrorPage) || draggedPage.GetType() == typeof(UnknownPage))
            {
                // The checks compare exact types, so a class derived from ConvertingErrorPage or
                // UnknownPage is not blocked by them.
                ThumbnailViewer.AllowDrop = false;
                return;
            }

            // First throws if no part of the active document contains the page, so every draggable
            // page must belong to a part.
            _selectedDocumentPart = DocumentViewer
                .ActiveDocument
                .DocumentParts
                .First(x => x.Pages.Contains(draggedPage));

            // The editing flag read here is DocumentViewer's own, and a read-only part blocks
            // drops even while editing is allowed.
            if (_selectedDocumentPart.ReadOnly || !DocumentViewer.AllowEditing)
            {
                ThumbnailViewer.AllowDrop = false;
                return;
            }

            ThumbnailViewer.AllowDrop = true;
        }

        /// <summary>
        /// Starts the drag once the left button is held and the pointer has moved past the system
        /// drag threshold on either axis from the press point. Example: with a horizontal threshold
        /// of 4, a move of 3 pixels starts nothing and a move of 5 starts the drag.
        /// </summary>
        private void ThumbnailViewer_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(DocumentViewer);
            Vector diff = _startPoint - position;

            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                 Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                var thumbnailViewr = sender as ThumbnailViewer;

                // Get the dragged ThumbnailViewerItem
                var representation = e.OriginalSource.GetVisualAncestor<ThumbnailViewerItem>();

                // only drag when this is the item from drag event
                if (representation == null || thumbnailViewr == null || _startThumbnailViewerItem == null || _startThumbnailViewerItem != representation)
                {
                    return;
                }

                var draggedPage = (PageBase)thumbnailViewr.ItemContainerGenerator.ItemFromContainer(representation);

                // Initialize the drag & drop operation
                var currentSelectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .First(x => x.Pages.Contains(draggedPage));

                //Block reordering for parts that should not be edited
                if (currentSelectedDocumentPart.IsAttachment)
                {
                    // Attachment parts are blocked here, before DoDragDrop. Read-only parts are
                    // blocked instead through AllowDrop on the press. Marking the event handled
                    // stops further handling of this move.
                    e.Handled = true;
                    return;
                }

                // The data format is the PageBase type, the same key that Drop and DragEnter test
                // with GetDataPresent and read with GetData. Data in any other format is ignored
                // by them.
                var dataObject = new DataObject(typeof(PageBase), draggedPage);

                try
                {
                    // DoDragDrop blocks until the drag ends, and the viewer's DragEnter, DragOver,
                    // DragLeave and Drop handlers run while it is in progress. Only the Move
                    // effect is offered.
                    DragDrop.DoDragDrop(representation, dataObject, DragDropEffects.Move);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Applies the move to two lists that must stay in step: the document part's own pages and
        /// the active document's full page list. It then records the new positions in ModifiedPages
        /// and finally destroys the preview.
        /// </summary>
        private void ThumbnailViewer_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(PageBase)) == false)
            {
                return;
            }

            if (_insertionAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(ThumbnailViewer).Remove(_insertionAdorner);
                _insertionAdorner = null;
            }

            // Verify that this is a valid drop and then store the drop data
            var dropTargetPageRepresentation = e.OriginalSource.GetVisualAncestor<ThumbnailViewerItem>();

            // If the drop position is not inside a ThumbnailViewerItem, we assume that it is the last position.
            if (dropTargetPageRepresentation != null)
            {
                // The position is relative to the target thumbnail, so the same first-half test as
                // in DragOver decides between before and after.
                var position = e.GetPosition(dropTargetPageRepresentation);

                // Store the dropped page in ViewModel
                var droppedPage = e.Data.GetData(typeof(PageBase)) as PageBase;

                // The selected document part can be found using the dragged page, because it must always be in the currently selected document part.
                var selectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .First(x => x.Pages.Contains(droppedPage));

                // The cast expects the part's Pages to be an ObservableCollection<IPage>, which
                // raises CollectionChanged for every insert, remove or move made below.
                var documentPartPages = selectedDocumentPart.Pages as ObservableCollection<IPage>;
                var viewModelPages = ((DocumentBase)DocumentViewer.ActiveDocument).Pages;

                // now we get the old index and the index where the page should be inserted in the document part.
                var indexOfDroppedPageInDcumentPart = documentPartPages.IndexOf(droppedPage);
                // Indices are looked up separately in each list because the part's pages sit at
                // other positions inside the document's full list. For example, a part whose pages
                // start at document position 4 has its index 0 at position 4.
                var targetPageIndexInDocumentPart = documentPartPages.IndexOf(dropTargetPageRepresentation.DataContext as PageBase);

                // now we get the old index and index where the page should be inserted in the view model.
                var indexOfDroppedPageInViewModel = viewModelPages.IndexOf(droppedPage);
                var targetPageIndexInViewModel = viewModelPages.IndexOf(dropTargetPageRepresentation.DataContext as PageBase);

                // This only occurs if the target page is corrupt and therefore not part of the document part.
                if (targetPageIndexInDocumentPart == -1)
                {
                    // The page order stays unchanged in this case.
                    return;
                }

                // if we should insert on the right side of the dropped page,
                // than we need to shift also the indices to the right.
                var swap = DragAndDropHelper.SwapIndices(documentPartPages,
                    indexOfDroppedPageInDcumentPart,
                    targetPageIndexInDocumentPart,
                    DragAndDropHelper.IsInFirstHalfOfDropTarget(dropTargetPageRepresentation, position
                        , DragAndDropHelper.HasHorizontalOrientation(ThumbnailViewer)));

                // Both calls receive the same first-half flag, so both lists move the page to the
                // same relative spot. Only the first result, from the part's list, decides below
                // whether selection and notifications are updated.
                DragAndDropHelper.SwapIndices(viewModelPages,
                    indexOfDroppedPageInViewModel,
                    targetPageIndexInViewModel,
                    DragAndDropHelper.IsInFirstHalfOfDropTarget(dropTargetPageRepresentation, position
                        , DragAndDropHelper.HasHorizontalOrientation(ThumbnailViewer)));

                // Update page indexes
                for (int i = 0; i < documentPartPages.Count; i++)
                {
                    // Rewrites ModifiedPages for every page of the part. An existing entry always
                    // gets the page's current position i, and a page without an entry gets a new
                    // one only when its own PageIndex differs from i. Example: a page with
                    // PageIndex 1 now at position 3 gets an entry with PageIndex 3, while a page
                    // with PageIndex 2 still at 2 gets none.
                    var oldPageIndex = documentPartPages[i].PageIndex;
                    var newPageIndex = i;
                    // Entries are matched with Equals on the page, and only the first matching
                    // entry is updated.
                    var modifiedPage = selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page.Equals(documentPartPages[i]));

                    if (modifiedPage != null)
                    {
                        modifiedPage.PageIndex = newPageIndex;
                    }

                    if (oldPageIndex != newPageIndex && modifiedPage == null)
                    {
                        modifiedPage = new ModifiedPage(documentPartPages[i]);
                        modifiedPage.PageIndex = newPageIndex;

                        selectedDocumentPart.ModifiedPages.Add(modifiedPage);
                    }

                    // If a modified page has index and rotation information and is not modified anymore, the modified page can be removed from document part.
                    // This optimizes DIR files because pages cannot have a modified index (or rotation) after reorder operation.
                    // The check if page is read only is important to avoid removal of redacted pages, because modified pages identify them.
                    if (modifiedPage != null && !ModifiedPageHelper.IsPageModified(modifiedPage) && !documentPartPages[i].ReadOnly)
                    {
                        selectedDocumentPart.ModifiedPages.Remove(modifiedPage);
                    }
                }

                // The dispatcher call runs synchronously but at Background priority, so pending
                // higher-priority work such as layout runs first. The dropped page therefore
                // becomes active only after the thumbnail list shows the new order.
                if (swap)
                {
                    // give time for the thumbnailviewer list to update
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        // update selection
                        DocumentViewer.ActivePage = droppedPage;
                    }));

                    DragAndDropHelper.RaisePropertyChangedOnPages(DocumentViewer);
                }
            }
            else
            {
                // add a border at the end
                // Store the dropped page in ViewModel
                var droppedPage = e.Data.GetData(typeof(PageBase)) as PageBase;

                // The selected document part can be found using the dragged page, because it must always be in the currently selected document part.
                var selectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .First(x => x.Pages.Contains(droppedPage));

                // Pointer released outside any thumbnail: the dropped page moves to the end of its
                // part, and in the document's full list to the slot just after the part's previous
                // last page.
                var documentPartPages = selectedDocumentPart.Pages as ObservableCollection<IPage>;
                var viewModelPages = ((DocumentBase)DocumentViewer.ActiveDocument).Pages;

                // now we get the old index and the index where the page should be inserted in the document part.
                var indexOfDroppedPageInDcumentPart = documentPartPages.IndexOf(droppedPage);

                // now we get the old index and index where the page should be inserted in the view model.
                var indexOfDroppedPageInViewModel = viewModelPages.IndexOf(droppedPage);

                // When the page is already last in its part, nothing moves and no ModifiedPage
                // entries change.
                if (indexOfDroppedPageInDcumentPart != documentPartPages.Count - 1)
                {
                    // Appending before removing keeps indexOfDroppedPageInDcumentPart valid, since
                    // the insert position lies beyond it, and RemoveAt then deletes the original,
                    // which comes first. Example: for part [a,b,c,d] with b dropped, the insert
                    // gives [a,b,c,d,b] and RemoveAt(1) gives [a,c,d,b].
                    documentPartPages.Insert(documentPartPages.Count, droppedPage);
                    documentPartPages.RemoveAt(indexOfDroppedPageInDcumentPart);
                    var newItemIndex = documentPartPages.IndexOf(droppedPage);
                    var deltaIndex = newItemIndex - indexOfDroppedPageInDcumentPart;

                    // In the full list the page shifts by the same distance it moved in the part,
                    // plus one because the original is still present during the insert. Example:
                    // part pages at document positions 2 to 5 with b at 3 and newItemIndex 3 give
                    // deltaIndex 2 and an insert at 3 + 2 + 1 = 6. RemoveAt(3) then leaves b at 5,
                    // right after d.
                    var viewModelIndex = viewModelPages.IndexOf(droppedPage) + deltaIndex + 1;

                    viewModelPages.Insert(viewModelIndex, droppedPage);
                    viewModelPages.RemoveAt(indexOfDroppedPageInViewModel);

                    // Update page indexes
                    for (int i = 0; i < documentPartPages.Count; i++)
                    {
                        // Same rewrite of ModifiedPages as in the branch above, now with the
                        // dropped page at the end of the part.
                        var oldPageIndex = documentPartPages[i].PageIndex;
                        var newPageIndex = i;
                        var modifiedPage = selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page.Equals(documentPartPages[i]));

                        if (modifiedPage != null)
                        {
                            modifiedPage.PageIndex = newPageIndex;
                        }

                        if (oldPageIndex != newPageIndex && modifiedPage == null)
                        {
                            modifiedPage = new ModifiedPage(documentPartPages[i]);
                            modifiedPage.PageIndex = newPageIndex;

                            selectedDocumentPart.ModifiedPages.Add(modifiedPage);
                        }

                        // If a modified page has index and rotation information and is not modified anymore, the modified page can be removed from document part.
                        // This optimizes DIR files because pages cannot have a modified index (or rotation) after reorder operation.
                        // The check if page is read only is important to avoid removal of redacted pages, because modified pages identify them.
                        if (modifiedPage != null && !ModifiedPageHelper.IsPageModified(modifiedPage) && !documentPartPages[i].ReadOnly)
                        {
                            selectedDocumentPart.ModifiedPages.Remove(modifiedPage);
                        }
                    }

                    // In this branch notifications are raised before the selection changes, and
                    // they are raised whenever the page moved.
                    DragAndDropHelper.RaisePropertyChangedOnPages(DocumentViewer);

                    // give time for the thumbnailviewer list to update
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        // update selection
                        DocumentViewer.ActivePage = droppedPage;
                    }));
                }
            }

            // Reached after either branch completes, including when the page was already last in
            // its part.
            _dragAdorner?.Destroy();
            _dragAdorner = null;
        }

        /// <summary>
        /// Draws the first insertion marker when the drag enters the viewer, using the same
        /// before/after split as DragOver. Data in another format gets the None effect and no
        /// marker.
        /// </summary>
        private void ThumbnailViewer_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(PageBase)) == false)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            // Verify that this is a valid drop and then store the drop data
            var dropTargetPageRepresentation = e.OriginalSource.GetVisualAncestor<ThumbnailViewerItem>();
            var adornerLayer = AdornerLayer.GetAdornerLayer(ThumbnailViewer);

            if (dropTargetPageRepresentation != null)
            {
                var dropTargetPage = dropTargetPageRepresentation.DataContext as PageBase;

                var droppedPage = e.Data.GetData(typeof(PageBase)) as PageBase;

                var selectedDocumentPart = DocumentViewer
                    .ActiveDocument
                    .DocumentParts
                    .FirstOrDefault(x => x.Pages.Contains(droppedPage));

                // Rejecting a target outside the part here also destroys any preview already
                // shown.
                if (!CheckIfDocumentPartContainsDropTarget(e, selectedDocumentPart, dropTargetPage))
                {
                    return;
                }

                var position = e.GetPosition(dropTargetPageRepresentation);

                // we need the index from document view to determine where the page shoudl be inserted/moved.
                int indexToInsert = 0;

                if (DragAndDropHelper.IsInFirstHalfOfDropTarget(dropTargetPageRepresentation,
                    position,
                    DragAndDropHelper.HasHorizontalOrientation(ThumbnailViewer)))
                {
                    indexToInsert = ThumbnailViewer.ItemContainerGenerator.IndexFromContainer(dropTargetPageRepresentation);
                }
                else
                {
                    var index = ThumbnailViewer.ItemContainerGenerator.IndexFromContainer(dropTargetPageRepresentation);

                    if (index + 1 < ThumbnailViewer.Items.Count)
                    {
                        // adjust drop target container if position is in the second half of the target container
                        dropTargetPageRepresentation =
                            ThumbnailViewer.ItemContainerGenerator.ContainerFromIndex(index + 1) as ThumbnailViewerItem;

                        indexToInsert = index + 1;
                    }
                    else
                    {
                        indexToInsert = ThumbnailViewer.Items.Count;
                    }
                }

                // The marker is created here without a drag preview, which the first DragOver
                // creates.
                _insertionAdorner = new InsertionAdorner(ThumbnailViewer, dropTargetPageRepresentation, indexToInsert,
                    adornerLayer);
            }
        }
    }
}
