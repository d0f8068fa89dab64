/*
 * Turns mouse input on one page's canvas into highlight annotations on the document part that owns
 * the page. ToggleAnnotationAddMode runs on attach and whenever AddModeActive or DocumentViewer
 * changes. It finds the hosting PageViewerItem and the owning part, then wires or unwires the
 * three mouse handlers and sets the cursor. A press captures the mouse and records _startDrag;
 * without Shift an adorner follows the drag and release turns its rectangle into a page-relative
 * Textmarker. With Shift, moves feed the page's full-text selection manager and
 * KeyUp_CreateMarkers later turns the selected rectangles into markers; both paths clamp,
 * validate, add and select the marker.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Extensions;
using Microsoft.Xaml.Behaviors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using IAnnotation = Torderel.DocumentViewer.Contracts.Interfaces.IAnnotation;
using AnnotationExtensions = Torderel.DocumentViewer.Controls.Utils.AnnotationExtensions;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Attached to the page Canvas; the fields below carry state from press through move to
    /// release, so these handlers must run in that order on the same instance.
    /// </summary>
    public class AddTextmarkerBehavior
        : Behavior<Canvas>
    {
        /// <summary>
        /// Its change callback re-runs ToggleAnnotationAddMode, so handlers and cursor follow the
        /// flag as soon as it is set.
        /// </summary>
        public static readonly DependencyProperty AddModeActiveProperty =
           DependencyProperty.Register(
           nameof(AddModeActive),
           typeof(bool),
           typeof(AddTextmarkerBehavior),
           new PropertyMetadata(OnAddModeActiveChanged));

        /// <summary>
        /// Part of the active document whose Pages contains this canvas's page, refreshed on every
        /// toggle; while null the release handler returns without creating anything.
        /// </summary>
        private IDocumentPart _selectedDocumentPart;

        /// <summary>
        /// Template flagged IsSelected when add mode was last switched on for an editable part;
        /// null means TemplateId -1 and the fallback brush.
        /// </summary>
        private ITextmarkerTemplate _selectedTemplate;

        /// <summary>
        /// Looked up once from the visual tree and then kept, since the canvas stays inside the
        /// same page item.
        /// </summary>
        private PageViewerItem _pageViewerItem;
        /// <summary>
        /// Press position in canvas pixels; anchor for the adorner rectangle and the start of a
        /// Shift text selection.
        /// </summary>
        private Point _startDrag;

        /// <summary>
        /// Replaced on each non-Shift press and kept here so release or leaving add mode can take
        /// it off the adorner layer.
        /// </summary>
        private AnnotationAddRectangleAdorner _selectionRectangleAdorner;
        /// <summary>
        /// Pixel floor for dragged markers and for markers trimmed at the canvas edge.
        /// </summary>
        private const int HaftnotizMinHeight = 10;
        private const int HaftnotizMinWidth = 10;

        /// <summary>
        ///     Gets or sets whether the add mode is active.
        /// </summary>
        public bool AddModeActive
        {
            get { return (bool)GetValue(AddModeActiveProperty); }
            set { SetValue(AddModeActiveProperty, value); }
        }

        /// <summary>
        ///     OnAddModeActiveChanged.
        /// </summary>
        private static void OnAddModeActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AddTextmarkerBehavior)d).ToggleAnnotationAddMode();
        }

        /// <summary>
        ///     This is the Document viewer.
        /// </summary>
        public DocumentViewer DocumentViewer
        {
            get { return (DocumentViewer)GetValue(DocumentViewerProperty); }
            set { SetValue(DocumentViewerProperty, value); }
        }
        /// <summary>
        ///     DocumentViewerProperty.
        /// </summary>
        public static readonly DependencyProperty DocumentViewerProperty =
           DependencyProperty.Register(
           nameof(DocumentViewer),
           typeof(DocumentViewer),
           typeof(AddTextmarkerBehavior),
           new PropertyMetadata(OnDocumentViewerChanged));
        /// <summary>
        ///     OnDocumentViewerChanged.
        /// </summary>
        private static void OnDocumentViewerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AddTextmarkerBehavior)d).ToggleAnnotationAddMode();
        }

        /// <summary>
        /// Returns quietly until viewer, canvas, page item, IPage data context and owning part all
        /// exist, so early calls do nothing and a later call (attach or property change) completes
        /// the setup.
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

            var page = _pageViewerItem.DataContext as IPage;
            if (page == null)
            {
                return;
            }
            var document = DocumentViewer.ActiveDocument;
            // The first part containing the page wins; its ReadOnly flag decides the branch below.
            _selectedDocumentPart = document.DocumentParts.FirstOrDefault(x => x.Pages.Contains(page));

            if (_selectedDocumentPart == null)
            {
                return;
            }

            // Three outcomes: add mode on an editable part wires handlers and a custom cursor; add
            // mode on a read-only part shows the No cursor and unwires; add mode off shows Hand,
            // unwires and ends any capture.
            if (AddModeActive && !_selectedDocumentPart.ReadOnly)
            {
                List<ITextmarkerTemplate> textmarkerTemplates = null;
                if (DocumentViewer.TextmarkerTemplates != null)
                {
                    textmarkerTemplates = DocumentViewer.TextmarkerTemplates.ToList();
                }

                // A null template source leaves the template null through the null-conditional
                // call.
                _selectedTemplate = textmarkerTemplates?.FirstOrDefault(x => x.IsSelected);
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;
                AssociatedObject.MouseLeftButtonUp += AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown += AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove += AssociatedObject_PreviewMouseMove;
                // The custom cursor is applied only when a resource stream comes back; otherwise
                // the current cursor stays.
                var resource = Application.GetResourceStream(new Uri("/Torderel.DocumentViewer.Images;component/Cursor/AddTextmarkerCursor.cur", UriKind.Relative));
                if (resource != null)
                {
                    AssociatedObject.Cursor = new Cursor(resource.Stream);
                }
            }
            else if (AddModeActive && _selectedDocumentPart.ReadOnly)
            {
                AssociatedObject.Cursor = Cursors.No;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;

                // Takes a drag rectangle left on screen off the adorner layer when the part turns
                // out to be read-only.
                if (_selectionRectangleAdorner != null)
                {
                    var layer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                    layer?.Remove(_selectionRectangleAdorner);
                }
            }
            else
            {
                AssociatedObject.Cursor = Cursors.Hand;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;

                // Ends a drag in progress so the canvas stops receiving mouse input after add mode
                // is switched off.
                if (AssociatedObject.IsMouseCaptured)
                {
                    AssociatedObject.ReleaseMouseCapture();
                }

                if (_selectionRectangleAdorner != null)
                {
                    var layer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                    layer?.Remove(_selectionRectangleAdorner);
                }
            }
        }

        /// <summary>
        /// Rect(Point, Point) normalizes the corners, so dragging up-left works: start (50,40) and
        /// cursor (20,10) give X 20, Y 10, width 30, height 30.
        /// </summary>
        private Rect BuildRect(Point currentMouseLocation)
        {
            return new Rect(_startDrag, currentMouseLocation);
        }

        private void AssociatedObject_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Reacts only while captured, that is between a press and the release or
            // KeyUp_CreateMarkers; Shift is read on every move, so pressing or releasing it
            // mid-drag switches between text selection and rectangle drawing.
            if (AssociatedObject.IsMouseCaptured)
            {
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    var pageBase = _pageViewerItem.DataContext as PageBase;
                    // Both ends are sent as fractions of the canvas size, e.g. pixel (300,200) on
                    // a 600x400 canvas becomes (0.5,0.5); the end follows the live cursor.
                    Point pointStart = GetRelativeRect(_startDrag).TopLeft;
                    Point pointEnd = GetRelativeRect(e.GetPosition(AssociatedObject)).TopLeft;
                    pageBase.FullTextMarkerSelectionManager.Select(pointStart, pointEnd, false);
                }
                else
                {
                    _selectionRectangleAdorner?.Update(BuildRect(e.GetPosition(AssociatedObject)));
                }
            }
        }

        private void AssociatedObject_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled keeps it from other handlers; the viewer is told which
            // behavior and page are active before the drag starts.
            e.Handled = true;
            AssociatedObject.Focus();
            DocumentViewer.SetTextmarkerBehavior(this);
            DocumentViewer.ClickedPage(_pageViewerItem.DataContext as PageBase);
            // Capture keeps move and release events coming even when the pointer leaves the
            // canvas.
            if (!AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.CaptureMouse();
            }

            _startDrag = Mouse.GetPosition(AssociatedObject);
            // A fresh, clipped adorner starts as a zero-size rectangle at the press point, which
            // the release handler reads as a plain click if the mouse never moves.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                _selectionRectangleAdorner = new AnnotationAddRectangleAdorner(AssociatedObject);
                _selectionRectangleAdorner.IsClipEnabled = true;
                var layer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                layer?.Add(_selectionRectangleAdorner);
                _selectionRectangleAdorner.Update(BuildRect(_startDrag));
            }
            // Starts the text selection as an empty range at the press point so the selection
            // grows from there during moves.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                var pageBase = _pageViewerItem.DataContext as PageBase;
                Point pointStart = GetRelativeRect(_startDrag).TopLeft;
                if (pageBase == null)
                {
                    return;
                }

                //Suchmarker wird beim Ziehen im Canvas angezeigt
                pageBase.FullTextMarkerSelectionManager.Select(pointStart, pointStart, false);
            }
        }

        ///<summary>
        ///   Shift-S drücken und dann die Maustaste wieder loslassen, um die Texmarker zu erzeugen
        ///</summary>
        public void KeyUp_CreateMarkers()
        {
            // Ends the Shift drag; the selected rectangles are read before ClearSelection, which
            // would otherwise drop them, and each rectangle, already in relative units, becomes
            // one marker through AddMarker.
            if (AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.ReleaseMouseCapture();
            }

            var pageBase = _pageViewerItem.DataContext as PageBase;
            List<Rect> rects = pageBase.FullTextMarkerSelectionManager.GetSelectedRelativeRectangleList();

            pageBase.FullTextMarkerSelectionManager.ClearSelection(true);

            foreach (Rect rect in rects)
            {
                AddMarker(rect.TopLeft, rect.BottomRight);
            }
        }

        /// <summary>
        /// A release with Shift held creates nothing here and leaves capture and selection for
        /// KeyUp_CreateMarkers; otherwise it finishes a click or drag into one marker.
        /// </summary>
        private void AssociatedObject_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //Erzeugung von Texmarkern über die Suchfunktion bei gedrücktem ShiftModifierKey
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                return;
            }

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

            // A release that follows no non-Shift press finds no adorner and stops after releasing
            // capture.
            if (_selectionRectangleAdorner == null)
            {
                return;
            }

            using (new Contracts.RealTimeTracing.DispatchedTraceScope(AnnotationModule.AddAnnotationBehavior, "AddTextmarker OnClick - Dispatcher Loaded"))
            {
                //Eingabeart identifizieren: Mit dem Mausrad (ohne Drag) oder durch den Drag, um einen Textmarker zu erzeugen
                //Mit dem Mouserade wird markiert: canvasSelectionWithMouseScroll = true
                bool canvasSelectionWithMouseScroll = System.Math.Abs(_selectionRectangleAdorner.Rect.Width) < 0.0001 && System.Math.Abs(_selectionRectangleAdorner.Rect.Height) < 0.0001;

                // Sides under 10 px are raised to 10, e.g. a 4x25 drag becomes 10x25.
                double selectionRectangleWidthCorrected = System.Math.Abs(_selectionRectangleAdorner.Rect.Width) < HaftnotizMinWidth ? HaftnotizMinWidth : _selectionRectangleAdorner.Rect.Width;
                double selectionRectangleHeightCorrected = System.Math.Abs(_selectionRectangleAdorner.Rect.Height) < HaftnotizMinHeight ? HaftnotizMinHeight : _selectionRectangleAdorner.Rect.Height;

                double top = _selectionRectangleAdorner.Rect.Top;
                double left = _selectionRectangleAdorner.Rect.Left;
                // Top-left of the drawn rectangle in canvas pixels; the bound checks compare it
                // with the canvas size.
                Point position = new Point(left, top);

                var textmarkerTemplate = _selectedTemplate;
                var canvasActualWidth = AssociatedObject.ActualWidth;
                var canvasActualHeight = AssociatedObject.ActualHeight;
                // Height over width of the canvas, used to keep a template's shape on a canvas of
                // any proportions.
                var aspectRatio = canvasActualHeight / canvasActualWidth;
                int markerId = -1;
                double relativeWidth = 0.0;
                double relativeHeight = 0.0;

                double relativeTop = 0.0;
                double relativeLeft = 0.0;
                Brush markerBrush;
                if (textmarkerTemplate != null)
                {
                    if (canvasSelectionWithMouseScroll)
                    {
                        // A click with a template sizes the marker from the template: 100x50 with
                        // ReferenceWidth 1000 gives width 0.1; on a 600x800 canvas (aspect 1.333)
                        // height is (0.1/2)/1.333 = 0.0375, so 60x30 px, the same 2:1 shape.
                        relativeWidth = textmarkerTemplate.Width / textmarkerTemplate.ReferenceWidth;
                        relativeHeight = (relativeWidth / (textmarkerTemplate.Width / textmarkerTemplate.Height)) / aspectRatio;
                    }
                    else
                    {
                        // A drag uses the corrected pixel size as a fraction of the canvas.
                        relativeWidth = selectionRectangleWidthCorrected / canvasActualWidth;
                        relativeHeight = selectionRectangleHeightCorrected / canvasActualHeight;
                    }
                    markerBrush = textmarkerTemplate.Color;
                    markerId = textmarkerTemplate.Id;
                }
                else
                {
                    // Without a template even a click uses the drag size, which is then the 10 px
                    // minimum on each side.
                    relativeWidth = selectionRectangleWidthCorrected / canvasActualWidth;
                    relativeHeight = selectionRectangleHeightCorrected / canvasActualHeight;
                    // Fallback brush parsed from a fixed hex string; AddMarker uses the same one.
                    markerBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#7efefece");
                }
                markerBrush.TryFreeze();
                // A click is fitted by moving the marker back inside the canvas; a drag is trimmed
                // at the edges.
                if (canvasSelectionWithMouseScroll)
                {
                    CheckCanvasBoundsForClick(ref relativeWidth, canvasActualWidth, canvasActualHeight, position, ref relativeHeight, ref relativeTop, ref relativeLeft);
                }
                else
                {
                    CheckCanvasBoundsForSelection(ref relativeWidth, canvasActualWidth, canvasActualHeight, position, ref relativeHeight, ref relativeTop, ref relativeLeft);
                }

                var page = (IPage)_pageViewerItem.DataContext;
                int pageIndex = 0;
                // An entry in ModifiedPages for this page supplies the index the marker is stored
                // under; otherwise the page's own PageIndex is used.
                var modifiedPage = _selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page == page);
                if (modifiedPage == null)
                {
                    pageIndex = page.PageIndex;
                }
                else
                {
                    pageIndex = modifiedPage.PageIndex;
                }

                // Id -1 and IsDirty mark a marker not yet stored; the reference size records the
                // canvas size the relative values were measured against.
                var newTextmarker = new Textmarker
                {
                    Id = -1,
                    TemplateId = markerId,
                    IsDirty = true,
                    RelativeHeight = relativeHeight,
                    RelativeWidth = relativeWidth,
                    RelativeTop = relativeTop,
                    RelativeLeft = relativeLeft,
                    ReferenceHeight = canvasActualHeight,
                    ReferenceWidth = canvasActualWidth,
                    Color = markerBrush,
                    ZIndex = -1,
                    RotationAllowed = textmarkerTemplate is not null && textmarkerTemplate.RotationAllowed
                };
                // RotationAngle is not set here, so this runs only if the marker starts with a
                // nonzero angle; the rotated bounding box, taken about (0.5,0.5), is then fitted
                // into the canvas.
                if (System.Math.Abs(newTextmarker.RotationAngle) > 0.001)
                {
                    var rotatedRectange = new Rect(new Point(newTextmarker.Left, newTextmarker.Top), new Size(newTextmarker.Width, newTextmarker.Height)).TransformRectWithRotation(new Point(0.5, 0.5), newTextmarker.RotationAngle);
                    CheckBoundsforRotatedAnnotation(newTextmarker, rotatedRectange, canvasActualWidth, canvasActualHeight);
                }

                // A marker that fails validation is dropped and nothing is added to the part.
                if (!AddAnnotationBehaviorBase.ValidateAnnotation(newTextmarker, pageIndex))
                {
                    AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
                    return;
                }

                _selectedDocumentPart.AddAnnotation(newTextmarker, pageIndex);

                // Collections that are not List instances give null and are skipped; the rest are
                // merged so Select can act on annotations and markers together with the new
                // marker.
                var annotations = DocumentViewer.ActiveDocument.Annotations as List<IAnnotation>;
                var markers = DocumentViewer.ActiveDocument.Markers as List<IMarker>;

                var selectableList = new List<ISelectable>();
                if (annotations != null)
                    selectableList.AddRange(annotations);

                if (markers != null)
                    selectableList.AddRange(markers);

                selectableList.Select(newTextmarker);
                // The drawn rectangle is removed once the real marker exists.
                if (_selectionRectangleAdorner != null)
                {
                    var layer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                    layer?.Remove(_selectionRectangleAdorner);
                    _selectionRectangleAdorner = null;
                }
            }
        }

        private void AddMarker(Point startPoint, Point EndPoint)
        {
            // Points here are already relative to the canvas, so width and height are fractions;
            // the top-left is scaled to pixels only for the bound check.
            double width = EndPoint.X - startPoint.X;
            double height = EndPoint.Y - startPoint.Y;

            double top = startPoint.Y;
            double left = startPoint.X;

            var textmarkerTemplate = _selectedTemplate;
            int markerId = -1;
            Brush markerBrush;
            if (textmarkerTemplate != null)
            {
                markerBrush = textmarkerTemplate.Color;
                markerId = textmarkerTemplate.Id;
            }
            else
            {
                markerBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#7efefece");
            }
            markerBrush.TryFreeze();

            var page = (IPage)_pageViewerItem.DataContext;
            int pageIndex = 0;
            var modifiedPage = _selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page == page);
            if (modifiedPage == null)
            {
                pageIndex = page.PageIndex;
            }
            else
            {
                pageIndex = modifiedPage.PageIndex;
            }

            var canvasActualWidth = AssociatedObject.ActualWidth;
            var canvasActualHeight = AssociatedObject.ActualHeight;

            Point position = new Point(left * canvasActualWidth, top * canvasActualHeight);

            // Example on a 1000 px wide canvas: start X 0.9, width 0.15 is 150 px from 900, past
            // the edge, so width becomes 100 px (0.1) and left stays 0.9.
            CheckCanvasBoundsForSelection(ref width, canvasActualWidth, canvasActualHeight, position, ref height, ref top, ref left);

            var newTextmarker = new Textmarker
            {
                Id = -1,
                TemplateId = markerId,
                IsDirty = true,
                RelativeHeight = height,
                RelativeWidth = width,
                RelativeTop = top,
                RelativeLeft = left,
                ReferenceHeight = canvasActualHeight,
                ReferenceWidth = canvasActualWidth,
                Color = markerBrush,
                ZIndex = -1,
                RotationAllowed = textmarkerTemplate is not null && textmarkerTemplate.RotationAllowed
            };
            // Same rotation fit, validation, adding and selection as the click-or-drag path.
            if (System.Math.Abs(newTextmarker.RotationAngle) > 0.001)
            {
                var rotatedRectange = new Rect(new Point(newTextmarker.Left, newTextmarker.Top), new Size(newTextmarker.Width, newTextmarker.Height)).TransformRectWithRotation(new Point(0.5, 0.5), newTextmarker.RotationAngle);
                CheckBoundsforRotatedAnnotation(newTextmarker, rotatedRectange, canvasActualWidth, canvasActualHeight);
            }

            if (!AddAnnotationBehaviorBase.ValidateAnnotation(newTextmarker, pageIndex))
            {
                return;
            }

            _selectedDocumentPart.AddAnnotation(newTextmarker, pageIndex);

            var annotations = DocumentViewer.ActiveDocument.Annotations as List<IAnnotation>;
            var markers = DocumentViewer.ActiveDocument.Markers as List<IMarker>;

            var selectableList = new List<ISelectable>();
            if (annotations != null)
                selectableList.AddRange(annotations);

            if (markers != null)
                selectableList.AddRange(markers);

            selectableList.Select(newTextmarker);
            if (_selectionRectangleAdorner != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                layer?.Remove(_selectionRectangleAdorner);
            }
        }

        /// <summary>
        /// Runs the toggle once AssociatedObject is set, since property changes before attaching
        /// return early.
        /// </summary>
        protected override void OnAttached()
        {
            ToggleAnnotationAddMode();
            base.OnAttached();
        }

        /// <summary>
        /// Per axis: if the far edge passes the canvas, the overshoot is cut; if less than 10 px
        /// remains, the size becomes 10 px and the start moves back so the marker ends at the edge.
        /// E.g. width 1000, X 995, 50 px wide leaves 5, so left becomes 990 and width 10. A
        /// negative start is set to 0 and the size shrinks by the overshoot, again with a 10 px
        /// floor.
        /// </summary>
        private static void CheckCanvasBoundsForSelection(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight, Point position, ref double relativeHeight, ref double relativeTop, ref double relativeLeft)
        {
            double width = relativeWidth * canvasActualWidth;
            if (position.X + width > canvasActualWidth)
            {
                double newWidth = width - (position.X + width - canvasActualWidth);
                if (newWidth < HaftnotizMinWidth)
                {
                    relativeWidth = HaftnotizMinWidth / canvasActualWidth;
                    relativeLeft = (position.X - (HaftnotizMinWidth - newWidth)) / canvasActualWidth;
                }
                else
                {
                    relativeWidth = newWidth / canvasActualWidth;
                    relativeLeft = position.X / canvasActualWidth;
                }
            }
            else
            {
                if (position.X < 0)
                {
                    relativeLeft = 0;
                    double newWidth = width + position.X;
                    if (newWidth < HaftnotizMinWidth)
                    {
                        relativeWidth = HaftnotizMinWidth / canvasActualWidth;
                    }
                    else
                    {
                        relativeWidth = newWidth / canvasActualWidth;
                    }
                }
                else
                {
                    // Inside the canvas the size is kept as given, even below 10 px, and only the
                    // left fraction is set.
                    relativeLeft = position.X / canvasActualWidth;
                }
            }

            double height = relativeHeight * canvasActualHeight;
            if (position.Y + height > canvasActualHeight)
            {
                double newHeight = height - (position.Y + height - canvasActualHeight);
                if (newHeight < HaftnotizMinHeight)
                {
                    relativeHeight = HaftnotizMinHeight / canvasActualHeight;
                    relativeTop = (position.Y - (HaftnotizMinHeight - newHeight)) / canvasActualHeight;
                }
                else
                {
                    relativeHeight = newHeight / canvasActualHeight;
                    relativeTop = position.Y / canvasActualHeight;
                }
            }
            else
            {
                // The vertical pass mirrors the horizontal one, using the height floor and
                // relativeTop.
                if (position.Y < 0)
                {
                    relativeTop = 0;
                    double newHeight = height + position.Y;
                    if (newHeight < HaftnotizMinHeight)
                    {
                        relativeHeight = HaftnotizMinHeight / canvasActualHeight;
                    }
                    else
                    {
                        relativeHeight = newHeight / canvasActualHeight;
                    }
                }
                else
                {
                    relativeTop = position.Y / canvasActualHeight;
                }
            }
        }

        /// <summary>
        /// Wraps the point in a 1x1 pixel rectangle; callers use only its TopLeft.
        /// </summary>
        public Rect GetRelativeRect(Point point)
        {
            return GetRelativeRect(new Rect(point.X, point.Y, 1, 1));
        }

        /// <summary>
        /// Divides position and size by the canvas size; an unmeasured canvas with zero size gives
        /// infinite or NaN values.
        /// </summary>
        public Rect GetRelativeRect(Rect rect)
        {
            return new Rect(new Point(rect.X / AssociatedObject.ActualWidth, rect.Y / AssociatedObject.ActualHeight), new Size(rect.Width / AssociatedObject.ActualWidth, rect.Height / AssociatedObject.ActualHeight));
        }

        /// <summary>
        /// A template size larger than the canvas is cut to half of it (0.5). A marker that would
        /// pass the bottom or right edge is pushed back so it ends exactly there; otherwise it
        /// starts at the click point.
        /// </summary>
        private static void CheckCanvasBoundsForClick(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight, Point position, ref double relativeHeight, ref double relativeTop, ref double relativeLeft)
        {
            if (relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeWidth = canvasActualWidth / 2 / canvasActualWidth;
            }

            if (relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeHeight = canvasActualHeight / 2 / canvasActualHeight;
            }

            // E.g. height 800, click Y 780, marker 0.0375 (30 px): 810 exceeds 800, so relativeTop
            // becomes 1 - 0.0375 = 0.9625, i.e. 770 px.
            if (position.Y + relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeTop = (canvasActualHeight - (canvasActualHeight * relativeHeight)) / canvasActualHeight;
            }
            else
            {
                relativeTop = position.Y / canvasActualHeight;
            }

            if (position.X + relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeLeft = (canvasActualWidth - (canvasActualWidth * relativeWidth)) / canvasActualWidth;
            }
            else
            {
                relativeLeft = position.X / canvasActualWidth;
            }
        }

        /// <summary>
        /// Fits a rotated annotation using its rotated bounding box; every check reads the box as
        /// computed before any change here.
        /// </summary>
        private static void CheckBoundsforRotatedAnnotation(IAnnotation pastedAnnotation, Rect transformedRectangle, double referenceWidth, double referenceHeight)
        {
            if (transformedRectangle.Width > referenceWidth)
            {
                // The extra width added by rotation is kept, and the unrotated width shrinks so
                // the rotated box spans exactly the reference width.
                double difference = transformedRectangle.Width - pastedAnnotation.Width;
                pastedAnnotation.Width = referenceWidth - difference;
            }

            if (transformedRectangle.Height > referenceHeight)
            {
                double difference = transformedRectangle.Height - pastedAnnotation.Height;
                pastedAnnotation.Height = referenceHeight - difference;
            }

            // A box starting above or left of the origin shifts the annotation by that overshoot.
            if (transformedRectangle.Top < 0)
            {
                double difference = transformedRectangle.Top;
                pastedAnnotation.Top = pastedAnnotation.Top - difference;
            }

            if (transformedRectangle.Left < 0)
            {
                double difference = transformedRectangle.Left;
                pastedAnnotation.Left = pastedAnnotation.Left - difference;
            }

            // A box past the far edge moves the annotation so the box ends on that edge.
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
