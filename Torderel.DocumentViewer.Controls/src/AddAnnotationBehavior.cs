/*
 * Turns a mouse press and release on a page canvas into a new sticky-note annotation. Both
 * dependency properties share one change callback, which re-evaluates add mode. When the page's
 * document part is writable, the callback hooks the three mouse handlers and sets an add cursor;
 * otherwise it unhooks them. A press captures the mouse and starts a rubber-band adorner, and
 * mouse moves resize it. The release turns the rectangle into relative page coordinates, clamps it
 * to the canvas, corrects it for page rotation, validates it, adds it to the part and selects it,
 * then clears AddModeActive to leave add mode.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Microsoft.Xaml.Behaviors;
using OpCodes = Torderel.DocumentViewer.OpCodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Attached to the Canvas of one page; the page item and owning document part are resolved from
    /// that canvas and cached across toggles.
    /// </summary>
    public class AddAnnotationBehavior : Behavior<Canvas>
    {
        /// <summary>
        /// Setting this runs ToggleAnnotationAddMode through the same callback as
        /// DocumentViewerProperty, so setting it to false from the release handler ends add mode.
        /// </summary>
        public static readonly DependencyProperty AddModeActiveProperty =
            DependencyProperty.Register("AddModeActive",
                typeof(bool),
                typeof(AddAnnotationBehavior),
                new PropertyMetadata(OnDocumentViewerChanged));

        public static readonly DependencyProperty DocumentViewerProperty =
            DependencyProperty.Register("DocumentViewer",
                typeof(DocumentViewer),
                typeof(AddAnnotationBehavior),
                new PropertyMetadata(OnDocumentViewerChanged));

        /// <summary>
        /// The part of the active document whose Pages contain this canvas's page; it is looked up
        /// again on every toggle and is required by the release handler.
        /// </summary>
        private IDocumentPart? _selectedDocumentPart;
        /// <summary>
        /// Cached visual ancestor of the canvas; its DataContext is the page being annotated.
        /// </summary>
        private PageViewerItem? _pageViewerItem;
        /// <summary>
        /// Smallest note height in canvas pixels; smaller drags and edge-clamped heights are raised
        /// to it.
        /// </summary>
        private const int HaftnotizMinHeight = 80;
        /// <summary>
        /// Same floor for the width, in canvas pixels.
        /// </summary>
        private const int HaftnotizMinWidth = 100;
        /// <summary>
        /// Canvas position of the last left-button press, used as one corner of every rectangle
        /// BuildRect makes.
        /// </summary>
        private Point _startDrag;
        /// <summary>
        /// Rubber-band adorner created on each press; its Rect is what the release handler turns
        /// into the note.
        /// </summary>
        private AnnotationAddRectangleAdorner? _selectionRectangleAdorner;

        /// <summary>
        /// Gets or sets the bool flag if the add annotation mode active or not
        /// </summary>
        public bool AddModeActive
        {
            get
            {
                return (bool)GetValue(AddModeActiveProperty);
            }
            set
            {
                SetValue(AddModeActiveProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the document viewer
        /// </summary>
        public DocumentViewer DocumentViewer
        {
            get
            {
                return (DocumentViewer)GetValue(DocumentViewerProperty);
            }
            set
            {
                SetValue(DocumentViewerProperty, value);
            }
        }

        private static void OnDocumentViewerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AddAnnotationBehavior)d).ToggleAnnotationAddMode();
        }

        /// <summary>
        /// Returns early, changing nothing, while the viewer, canvas, page item, page or owning
        /// part is missing, which is why OnAttached calls it again once a canvas exists.
        /// </summary>
        private void ToggleAnnotationAddMode()
        {
            if (DocumentViewer == null)
            {
                return;
            }

            if (AssociatedObject == null)
            {
                return;
            }

            if (_pageViewerItem == null)
            {
                _pageViewerItem = AssociatedObject.GetVisualAncestor<PageViewerItem>();
            }

            if (_pageViewerItem == null)
            {
                return;
            }

            var currentPage = _pageViewerItem.DataContext as IPage;
            if (currentPage == null)
            {
                return;
            }

            var doc = DocumentViewer.ActiveDocument;
            // Finds the part that owns this page; the result decides between writable add mode and
            // the No cursor.
            _selectedDocumentPart = doc.DocumentParts.FirstOrDefault(x => x.Pages.Contains(currentPage));

            if (_selectedDocumentPart == null)
            {
                return;
            }

            // Writable part in add mode: the handlers are attached with += and the add cursor is
            // loaded from a resource stream; if no stream is returned, the cursor is left
            // unchanged.
            if (AddModeActive && _selectedDocumentPart.ReadOnly == false)
            {
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;
                AssociatedObject.MouseLeftButtonUp += AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown += AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove += AssociatedObject_PreviewMouseMove;
                var cursorResourceInfo = System.Windows.Application.GetResourceStream(
                    new Uri("/Torderel.DocumentViewer.Images;component/Cursor/AddAnnotationCursor.cur", UriKind.Relative));
                if (cursorResourceInfo != null)
                {
                    AssociatedObject.Cursor = new Cursor(cursorResourceInfo.Stream);
                }
            }
            else if (AddModeActive && _selectedDocumentPart.ReadOnly)
            {
                // Read-only part: shows the No cursor, detaches the handlers so presses do
                // nothing, and drops any rubber band left on the adorner layer.
                AssociatedObject.Cursor = System.Windows.Input.Cursors.No;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;
                if (_selectionRectangleAdorner != null)
                {
                    AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
                }
            }
            else
            {
                // Add mode off: restores the Hand cursor, detaches the handlers, ends a drag in
                // progress by releasing capture and removes the rubber band.
                AssociatedObject.Cursor = System.Windows.Input.Cursors.Hand;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;
                if (AssociatedObject.IsMouseCaptured)
                {
                    AssociatedObject.ReleaseMouseCapture();
                }

                if (_selectionRectangleAdorner != null)
                {
                    AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
                    _selectionRectangleAdorner = null;
                }
            }
        }

        /// <summary>
        /// A Rect built from two corners is normalised by WPF, so dragging up or left still gives a
        /// positive Width and Height. Example: start (200,150) and mouse (120,100) give Left 120,
        /// Top 100, Width 80, Height 50.
        /// </summary>
        private Rect BuildRect(Point currentMouseLocation)
        {
            return new Rect(_startDrag, currentMouseLocation);
        }

        private void AssociatedObject_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Capture exists only between a press and its release, so plain hovering does not
            // resize the rubber band.
            if (AssociatedObject.IsMouseCaptured)
            {
                _selectionRectangleAdorner.Update(BuildRect(e.GetPosition(AssociatedObject)));
            }
        }

        private void AssociatedObject_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the press handled so it does not travel further up the element tree.
            e.Handled = true;
            AssociatedObject.Focus();
            _selectionRectangleAdorner = new AnnotationAddRectangleAdorner(AssociatedObject)
            {
                IsClipEnabled = true
            };
            AdornerLayer.GetAdornerLayer(AssociatedObject)?.Add(_selectionRectangleAdorner);
            if (!AssociatedObject.IsMouseCaptured)
            {
                // Capturing keeps move and release events coming to the canvas after the pointer
                // leaves it, so rectangles with negative or out-of-canvas coordinates reach the
                // clamping code.
                AssociatedObject.CaptureMouse();
            }

            _startDrag = Mouse.GetPosition(AssociatedObject);
            // Starts as a zero-size rectangle; if no move follows, the release treats it as a
            // plain click.
            _selectionRectangleAdorner.Update(BuildRect(_startDrag));
        }

        private void AssociatedObject_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DocumentViewer == null)
            {
                return;
            }

            if (_selectedDocumentPart == null)
            {
                return;
            }

            if (_pageViewerItem == null)
            {
                return;
            }

            if (AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.ReleaseMouseCapture();
            }

            if (_selectionRectangleAdorner == null)
            {
                return;
            }

            using (new DispatchedTraceScope(OpCodes.AnnotationModule.AddAnnotationBehavior, "AddHaftnotiz OnClick - Dispatcher Loaded"))
            {
                // A rectangle under 0.0001 pixels in both directions counts as a click, which then
                // takes its size from the template rather than from the drag.
                var clickWithoutDrag = Math.Abs(_selectionRectangleAdorner.Rect.Width) < 0.0001 && Math.Abs(_selectionRectangleAdorner.Rect.Height) < 0.0001;
                // Dragged sizes below the minimum are raised to it, so a 40 by 30 drag becomes 100
                // by 80 pixels.
                var dragRectWidth =
                    Math.Abs(_selectionRectangleAdorner.Rect.Width) < HaftnotizMinWidth ? HaftnotizMinWidth : _selectionRectangleAdorner.Rect.Width;
                var dragRectHeight =
                    Math.Abs(_selectionRectangleAdorner.Rect.Height) < HaftnotizMinHeight ? HaftnotizMinHeight : _selectionRectangleAdorner.Rect.Height;
                var dragRectTop = _selectionRectangleAdorner.Rect.Top;
                var dragRectLeft = _selectionRectangleAdorner.Rect.Left;
                // The rectangle's top-left corner, in canvas pixels, is the anchor for both
                // clamping methods.
                var clickPosition = new Point(dragRectLeft, dragRectTop);

                // determine haftnotiz template
                var defaultTemplate = DocumentViewer.HaftnotizTemplate;

                // determine canvas width and height
                var canvasActualWidth = AssociatedObject.ActualWidth;
                var canvasActualHeight = AssociatedObject.ActualHeight;
                // Canvas height over width; it converts a template height given relative to the
                // canvas width into a fraction of the canvas height.
                var aspectRatio = canvasActualHeight / canvasActualWidth;

                // determine new haftnotiz width and height
                var templateId = -1;
                double relativeWidth;
                double relativeHeight;
                Brush defaultColor;
                if (defaultTemplate != null)
                {
                    if (clickWithoutDrag)
                    {
                        // Click with a template: the width is the template width over its
                        // reference width, and the height keeps the template's width-to-height
                        // ratio in canvas pixels. Example: a 200 by 100 template with reference
                        // width 800 gives 0.25 and 0.125. On a 600 by 800 canvas the aspectRatio
                        // is 1.333, so relativeHeight is 0.09375, i.e. 150 by 75 pixels.
                        var templateAspect = defaultTemplate.Width / defaultTemplate.ReferenceWidth;
                        var templateHeight = templateAspect / (defaultTemplate.Width / defaultTemplate.Height);
                        relativeWidth = templateAspect;
                        relativeHeight = templateHeight / aspectRatio;
                    }
                    else
                    {
                        // A drag is stored as fractions of the canvas, so a 150-pixel drag on a
                        // 600-pixel-wide canvas gives 0.25.
                        relativeWidth = dragRectWidth / canvasActualWidth;
                        relativeHeight = dragRectHeight / canvasActualHeight;
                    }

                    defaultColor = defaultTemplate.DefaultColor;
                    templateId = defaultTemplate.Id;
                }
                else
                {
                    // Without a template the dragged size is used even for a click, and templateId
                    // stays -1.
                    relativeWidth = dragRectWidth / canvasActualWidth;
                    relativeHeight = dragRectHeight / canvasActualHeight;
                    defaultColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#fefece");
                }

                defaultColor.TryFreeze();

                // check if click position is near the edges and correct the relative value in that case
                double relativeTop, relativeLeft;
                // Clicks and drags are clamped differently: a click keeps its size and moves
                // inward, while a drag is trimmed at the edge it crosses.
                if (clickWithoutDrag)
                {
                    CheckCanvasBoundsForClick(ref relativeWidth, canvasActualWidth, canvasActualHeight, clickPosition, ref relativeHeight,
                        out relativeTop, out relativeLeft);
                }
                else
                {
                    CheckCanvasBoundsForSelection(ref relativeWidth, canvasActualWidth, canvasActualHeight, clickPosition, ref relativeHeight,
                        out relativeTop, out relativeLeft);
                }

                var page = (IPage)_pageViewerItem.DataContext;

                var modifiedPage = _selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page == page);
                // A page listed in the part's ModifiedPages takes that entry's PageIndex instead
                // of its own.
                var pageIndex = modifiedPage?.PageIndex ?? page.PageIndex;

                var zIndex = 0;
                // Places the note above every existing annotation: with ZIndex values 0, 3 and 1
                // it gets 4, and on a page without annotations it gets 0.
                if (page.Annotations.Any())
                {
                    zIndex = page.Annotations.Max(x => x.ZIndex);
                    zIndex++;
                }

                // The reference sizes record the canvas the relative values were measured against;
                // the angle is 360 minus the page rotation, so a page turned by 90 gives 270.
                var haftnotiz = new Model.Annotations.Haftnotiz
                {
                    Id = -1, // automatically new annotation
                    TemplateId = templateId,
                    IsDirty = true,
                    RelativeHeight = relativeHeight,
                    RelativeWidth = relativeWidth,
                    RelativeTop = relativeTop,
                    RelativeLeft = relativeLeft,
                    ReferenceHeight = canvasActualHeight,
                    ReferenceWidth = canvasActualWidth,
                    Color = defaultColor,
                    ZIndex = zIndex,
                    IsFirstInitialize = true,
                    Text = "",
                    RotationAllowed = defaultTemplate != null && defaultTemplate.RotationAllowed,
                    RotationAngle = 360 - page.RotationAngle
                };

                // Runs whenever the note's angle is not within 0.001 of zero, keeping the rotated
                // bounding box from TransformRectWithRotation inside the canvas.
                if (Math.Abs(haftnotiz.RotationAngle) > 0.001)
                {
                    var transformedRectangle =
                        new Rect(new Point(haftnotiz.Left, haftnotiz.Top), new Size(haftnotiz.Width, haftnotiz.Height)).TransformRectWithRotation(
                            new Point(0.5, 0.5), haftnotiz.RotationAngle);
                    CheckBoundsForRotatedAnnotation(haftnotiz, transformedRectangle, canvasActualWidth, canvasActualHeight);
                }

                // When the check fails, ValidateAnnotation has already reported the error;
                // returning here adds nothing and leaves add mode on.
                if (!AddAnnotationBehaviorBase.ValidateAnnotation(haftnotiz, pageIndex))
                {
                    AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
                    return;
                }

                _selectedDocumentPart.AddAnnotation(haftnotiz, pageIndex);
                // The as casts yield null for collections of other types, and such a group is then
                // left out of the list passed to Select.
                var annotations = DocumentViewer.ActiveDocument.Annotations as List<IAnnotation>;
                var markers = DocumentViewer.ActiveDocument.Markers as IList<IMarker>;
                var all = new List<ISelectable>();
                if (annotations != null)
                {
                    all.AddRange(annotations);
                }

                if (markers != null)
                {
                    all.AddRange(markers);
                }

                all.Select(haftnotiz);

                // Clearing the flag re-runs ToggleAnnotationAddMode, which detaches the handlers,
                // restores the Hand cursor and removes the rubber band.
                AddModeActive = false;
            }
        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
        protected override void OnAttached()
        {
            // Properties bound before attachment found no canvas and returned early, so the mode
            // is evaluated again here.
            ToggleAnnotationAddMode();
            base.OnAttached();
        }

        /// <summary>
        /// Clamps a dragged rectangle to the canvas one axis at a time. Past the right edge the
        /// width is cut to what fits; if that is below the minimum, the note keeps the minimum
        /// width and is shifted left to end at the edge. Left of zero, the note starts at zero and
        /// keeps only the visible part, again at least the minimum. Example: canvas 600, X 550,
        /// width 120 leaves 50, so the width becomes 100/600 and the left (550-50)/600, spanning
        /// 500 to 600.
        /// </summary>
        private static void CheckCanvasBoundsForSelection(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight,
            Point position, ref double relativeHeight, out double relativeTop, out double relativeLeft)
        {
            var actualDragRectWidth = relativeWidth * canvasActualWidth;
            if (position.X + actualDragRectWidth > canvasActualWidth)
            {
                var normalWidth = actualDragRectWidth - (position.X + actualDragRectWidth - canvasActualWidth);
                if (normalWidth < HaftnotizMinWidth)
                {
                    relativeWidth = HaftnotizMinWidth / canvasActualWidth;
                    relativeLeft = (position.X - (HaftnotizMinWidth - normalWidth)) / canvasActualWidth;
                }
                else
                {
                    relativeWidth = normalWidth / canvasActualWidth;
                    relativeLeft = position.X / canvasActualWidth;
                }
            }
            else if (position.X < 0)
            {
                relativeLeft = 0;
                var normalWidth = actualDragRectWidth + position.X;
                if (normalWidth < HaftnotizMinWidth)
                {
                    relativeWidth = HaftnotizMinWidth / canvasActualWidth;
                }
                else
                {
                    relativeWidth = normalWidth / canvasActualWidth;
                }
            }
            else
            {
                relativeLeft = position.X / canvasActualWidth;
            }

            // The vertical axis follows the same rules with the minimum height. Example: canvas
            // 800, Y 760, height 80 leaves 40, so the note spans 720 to 800.
            var actualDragRectHeight = relativeHeight * canvasActualHeight;
            if (position.Y + actualDragRectHeight > canvasActualHeight)
            {
                var normalHeight = actualDragRectHeight - (position.Y + actualDragRectHeight - canvasActualHeight);
                if (normalHeight < HaftnotizMinHeight)
                {
                    relativeHeight = HaftnotizMinHeight / canvasActualHeight;
                    relativeTop = (position.Y - (HaftnotizMinHeight - normalHeight)) / canvasActualHeight;
                }
                else
                {
                    relativeHeight = normalHeight / canvasActualHeight;
                    relativeTop = position.Y / canvasActualHeight;
                }
            }
            else if (position.Y < 0)
            {
                relativeTop = 0;
                var normalHeight = actualDragRectHeight + position.Y;
                if (normalHeight < HaftnotizMinHeight)
                {
                    relativeHeight = HaftnotizMinHeight / canvasActualHeight;
                }
                else
                {
                    relativeHeight = normalHeight / canvasActualHeight;
                }
            }
            else
            {
                relativeTop = position.Y / canvasActualHeight;
            }
        }

        /// <summary>
        /// Keeps a clicked note's size where it fits. A side larger than the canvas is set to 0.5,
        /// then a note that would run past the bottom or right edge is moved so it ends exactly
        /// there. Example: canvas 600, width 0.25 (150 pixels), click at X 500 gives 650 &gt; 600,
        /// so the left becomes 450/600 = 0.75.
        /// </summary>
        private static void CheckCanvasBoundsForClick(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight, Point position,
            ref double relativeHeight, out double relativeTop, out double relativeLeft)
        {
            if (relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeWidth = canvasActualWidth / 2 / canvasActualWidth;
            }

            if (relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeHeight = canvasActualHeight / 2 / canvasActualHeight;
            }

            if (position.Y + relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeTop = (canvasActualHeight - canvasActualHeight * relativeHeight) / canvasActualHeight;
            }
            else
            {
                relativeTop = position.Y / canvasActualHeight;
            }

            if (position.X + relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeLeft = (canvasActualWidth - canvasActualWidth * relativeWidth) / canvasActualWidth;
            }
            else
            {
                relativeLeft = position.X / canvasActualWidth;
            }
        }

        /// <summary>
        /// Adjusts the note's own Width, Height, Top and Left against its rotated box, and every
        /// test reads transformedRectangle as passed in. A box wider than the canvas reduces Width
        /// by the box's excess over the note: canvas 600, width 500, box 700 gives an excess of 200
        /// and a width of 400. A box sticking out above or to the left shifts the note by that
        /// amount. A box past the bottom or right sets Top or Left to the canvas size minus the box
        /// size.
        /// </summary>
        private static void CheckBoundsForRotatedAnnotation(IAnnotation pastedAnnotation, Rect transformedRectangle, double referenceWidth,
            double referenceHeight)
        {
            if (transformedRectangle.Width > referenceWidth)
            {
                var overStepHorizontal = transformedRectangle.Width - pastedAnnotation.Width;
                pastedAnnotation.Width = referenceWidth - overStepHorizontal;
            }

            if (transformedRectangle.Height > referenceHeight)
            {
                var overStepVertical = transformedRectangle.Height - pastedAnnotation.Height;
                pastedAnnotation.Height = referenceHeight - overStepVertical;
            }

            // set bounds
            if (transformedRectangle.Top < 0)
            {
                var minTop = transformedRectangle.Top;
                pastedAnnotation.Top = pastedAnnotation.Top - minTop;
            }

            if (transformedRectangle.Left < 0)
            {
                var minLeft = transformedRectangle.Left;
                pastedAnnotation.Left = pastedAnnotation.Left - minLeft;
            }

            if (transformedRectangle.Top + transformedRectangle.Height > referenceHeight)
            {
                pastedAnnotation.Top = referenceHeight - transformedRectangle.Height;
            }

            if (transformedRectangle.Left + transformedRectangle.Width > referenceWidth)
            {
                pastedAnnotation.Left = referenceWidth - transformedRectangle.Width;
            }
        }
    }
}
