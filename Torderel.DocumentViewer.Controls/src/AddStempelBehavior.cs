/*
 * Lets the user place a stamp annotation on one page canvas by pressing, dragging and releasing
 * the left mouse button. Setting AddModeActive or DocumentViewer runs ToggleAnnotationAddMode.
 * That method finds the page and its document part, picks the selected template, and hooks or
 * unhooks the mouse handlers and cursor. Mouse down captures the mouse and adds a rectangle
 * adorner anchored at the press point. Mouse move reshapes it through BuildRect so it keeps the
 * template's aspect ratio and follows the page rotation. Mouse up turns the adorner's rectangle
 * into canvas fractions, clamps them to the canvas, adds a StempelAnnotation, selects it and
 * clears AddModeActive.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;
using Torderel.DocumentViewer.Controls.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Attached to the Canvas that renders one page; the private fields are shared state filled by
    /// the toggle and by mouse down, then read by the move and release handlers.
    /// </summary>
    public class AddStempelBehavior : Microsoft.Xaml.Behaviors.Behavior<Canvas>
    {
        /// <summary>
        /// Both properties use the same change callback, so whichever of the two is set last
        /// re-runs the toggle with both values present.
        /// </summary>
        public static readonly DependencyProperty AddModeActiveProperty =
            DependencyProperty.Register(nameof(AddModeActive), typeof(bool), typeof(AddStempelBehavior),
                new PropertyMetadata(OnAddModeActiveChanged));

        public static readonly DependencyProperty DocumentViewerProperty =
            DependencyProperty.Register(nameof(DocumentViewer), typeof(DocumentViewer), typeof(AddStempelBehavior),
                new PropertyMetadata(OnAddModeActiveChanged));

        /// <summary>
        /// The part of the active document whose Pages contain this canvas's page; its ReadOnly
        /// flag decides between placement mode and the not-allowed cursor.
        /// </summary>
        private IDocumentPart _selectedDocumentPart;

        /// <summary>
        /// Taken once per activation from the templates with IsSelected set; its Width/Height ratio
        /// drives every rectangle calculation until the toggle runs again.
        /// </summary>
        private IStempelAnnotationTemplate _selectedTemplate;

        /// <summary>
        /// Found by walking up the visual tree on the first toggle and kept afterwards; its
        /// DataContext is the IPage that supplies the rotation and receives the annotation.
        /// </summary>
        private PageViewerItem _pageViewerItem;
        /// <summary>
        /// Press point in canvas coordinates, the fixed corner of every rectangle BuildRect
        /// produces.
        /// </summary>
        private Point _startDrag;
        /// <summary>
        /// Live preview of the stamp; its Rect at release is the source of the annotation's
        /// geometry.
        /// </summary>
        private AnnotationAddRectangleAdorner _selectionRectangleAdorner;

        public bool AddModeActive
        {
            get => (bool)GetValue(AddModeActiveProperty);
            set => SetValue(AddModeActiveProperty, value);
        }

        private static void OnAddModeActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (AddStempelBehavior)d;
            behavior.ToggleAnnotationAddMode();
        }

        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer)GetValue(DocumentViewerProperty);
            set => SetValue(DocumentViewerProperty, value);
        }

        /// <summary>
        /// Returns without touching handlers or cursor when the viewer, canvas, page container,
        /// page or owning part is missing. Otherwise one of three states applies. Active on a
        /// writable part hooks the handlers and loads the custom cursor when a template is
        /// selected, and only unhooks them when none is. Active on a read-only part
        /// shows Cursors.No and unhooks. Inactive shows Cursors.Hand, unhooks, releases capture and
        /// removes the preview.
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

            if (_pageViewerItem.DataContext is not IPage page)
            {
                return;
            }

            var pageDataContext = DocumentViewer.ActiveDocument;
            // FirstOrDefault means a page listed in several parts is handled as part of the first
            // one.
            _selectedDocumentPart = pageDataContext.DocumentParts.FirstOrDefault(x => x.Pages.Contains(page));

            if (_selectedDocumentPart == null)
            {
                return;
            }

            if (AddModeActive && !_selectedDocumentPart.ReadOnly)
            {
                // Without a templates collection the list stays null and _selectedTemplate becomes
                // null; without a selected template the handlers stay unhooked.
                List<IStempelAnnotationTemplate> stempelAnnotationTemplates = null;
                if (DocumentViewer.StempelAnnotationTemplates != null)
                {
                    stempelAnnotationTemplates = DocumentViewer.StempelAnnotationTemplates.ToList();
                }
                _selectedTemplate = stempelAnnotationTemplates?.FirstOrDefault(x => x.IsSelected);
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;
                if (_selectedTemplate == null)
                {
                    return;
                }
                AssociatedObject.MouseLeftButtonUp += AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown += AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove += AssociatedObject_PreviewMouseMove;

                // When resourceInfo is null the cursor is left as it was, while the handlers stay
                // attached.
                var resourceInfo = System.Windows.Application.GetResourceStream(new Uri("/Torderel.DocumentViewer.Images;component/Cursor/AddStempelCursor.cur", UriKind.Relative));
                if (resourceInfo != null)
                {
                    AssociatedObject.Cursor = new Cursor(resourceInfo.Stream);
                    return;
                }
            }
            else if (AddModeActive && _selectedDocumentPart.ReadOnly)
            {
                AssociatedObject.Cursor = Cursors.No;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;

                // Removes a preview left from a drag that was still in progress.
                if (_selectionRectangleAdorner != null)
                {
                    var adornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                    adornerLayer?.Remove(_selectionRectangleAdorner);
                }
            }
            else
            {
                AssociatedObject.Cursor = Cursors.Hand;
                AssociatedObject.MouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
                AssociatedObject.MouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
                AssociatedObject.MouseMove -= AssociatedObject_PreviewMouseMove;

                // Releases capture so an interrupted drag no longer routes mouse input to this
                // canvas.
                if (AssociatedObject.IsMouseCaptured)
                {
                    AssociatedObject.ReleaseMouseCapture();
                }

                if (_selectionRectangleAdorner != null)
                {
                    var adornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject);
                    adornerLayer?.Remove(_selectionRectangleAdorner);
                    _selectionRectangleAdorner = null;
                }
            }
        }

        /// <summary>
        /// Returns the offset from _startDrag to the opposite corner of a box with the template's
        /// proportions. It builds two candidates: one keeps the pointer's Y and derives X, the
        /// other keeps X and derives Y. With shouldFlip the ratio is applied to the swapped axes.
        /// Example, ratio 2 and offset (30, 40): unflipped gives (80, 40) and (30, 15); flipped
        /// gives (30, 60) and (20, 40).
        /// </summary>
        private Vector CalculateRectangleVector(Point currentMouseLocation, double templateRatio, bool shouldFlip)
        {
            var translatedVector = currentMouseLocation - _startDrag;

            var primarilyFlippedVector = translatedVector;

            var secondaryflippedVector = translatedVector;

            var isInQuarterTopRight = translatedVector.X >= 0 && translatedVector.Y >= 0;
            var isInQuarterBottomLeft = translatedVector.X <= 0 && translatedVector.Y <= 0;
            // Signs of X and Y agree here, so the positive ratio keeps both derived components in
            // the pointer's quadrant; a zero offset yields a zero vector, i.e. a click.
            if (isInQuarterTopRight || isInQuarterBottomLeft)
            {
                if (shouldFlip)
                {
                    primarilyFlippedVector.Y = primarilyFlippedVector.X * templateRatio;
                    secondaryflippedVector.X = secondaryflippedVector.Y / templateRatio;
                }
                else
                { 
                    primarilyFlippedVector.X = primarilyFlippedVector.Y * templateRatio;
                    secondaryflippedVector.Y = secondaryflippedVector.X / templateRatio;
                }
            }
            else
            {
                // Signs differ here, so the negated ratio gives each derived component the sign
                // opposite to its source.
                if (shouldFlip)
                {
                    primarilyFlippedVector.Y = primarilyFlippedVector.X * -templateRatio;
                    secondaryflippedVector.X = secondaryflippedVector.Y / -templateRatio;
                }
                else
                {
                    primarilyFlippedVector.X = primarilyFlippedVector.Y * -templateRatio;
                    secondaryflippedVector.Y = secondaryflippedVector.X / -templateRatio;
                }
            }

            // The longer candidate is the one that reaches the pointer on both axes; on equal
            // length the secondary wins.
            translatedVector = primarilyFlippedVector.Length > secondaryflippedVector.Length ? primarilyFlippedVector : secondaryflippedVector;
            return translatedVector;
        }

        /// <summary>
        /// The page's RotationAngle is reduced modulo 360 and mapped with ToRotation; at 90 or 270
        /// the proportions are swapped. new Rect(Point, Vector) spans the two corners with positive
        /// size, so dragging up or left also works.
        /// </summary>
        private Rect BuildRect(Point currentMouseLocation)
        {
            var templateRatio = _selectedTemplate.Width / _selectedTemplate.Height;
            var roatation = (((IPage)_pageViewerItem.DataContext).RotationAngle % 360).ToRotation();
            var shouldFlip = roatation is Rotation.Rotate90 or Rotation.Rotate270;

            var translatedVector = CalculateRectangleVector(currentMouseLocation, templateRatio, shouldFlip);
            return new Rect(_startDrag, translatedVector);
        }

        /// <summary>
        /// Acts only while the canvas holds capture, i.e. between press and release; hovering in
        /// add mode does nothing.
        /// </summary>
        private void AssociatedObject_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (AssociatedObject.IsMouseCaptured)
            {
                _selectionRectangleAdorner.Update(BuildRect(e.GetPosition(AssociatedObject)));
            }
        }

        /// <summary>
        /// Marks the press handled, creates a fresh adorner for every press and captures the mouse
        /// so moves and the release outside the canvas still arrive here.
        /// </summary>
        private void AssociatedObject_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            AssociatedObject.Focus();

            _selectionRectangleAdorner = new AnnotationAddRectangleAdorner(AssociatedObject)
            {
                IsClipEnabled = true
            };
            var adornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject);
            adornerLayer?.Add(_selectionRectangleAdorner);

            if (!AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.CaptureMouse();
            }

            // Must be set before BuildRect, which measures from _startDrag; the first preview is
            // therefore a zero-size rect at the press point.
            _startDrag = Mouse.GetPosition(AssociatedObject);
            _selectionRectangleAdorner.Update(BuildRect(_startDrag));
        }

        /// <summary>
        /// Ends silently when state from the toggle is missing or no press created an adorner;
        /// capture is released before the adorner checks.
        /// </summary>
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

            // A zero-size rect at the origin places nothing; a zero-size rect anywhere else
            // continues as a click.
            if (_selectionRectangleAdorner.Rect.Equals(new Rect(new Size(0, 0))))
            {
                return;
            }

            // The trace scope is disposed at the end of the block, including on the early return
            // after validation.
            using (new
                   DispatchedTraceScope(
                       OpCodes.AnnotationModule.AddAnnotationBehavior,
                       "AddStempelAnnotation OnClick - Dispatcher Loaded"))
            {
                var page = (IPage)_pageViewerItem.DataContext;

                // Width, height and position below all come from this rect, turned by the page's
                // RotationAngle about (0.5, 0.5), not from the raw preview rect.
                var rect = _selectionRectangleAdorner.Rect.TransformRectWithRotation(new Point(0.5, 0.5), page.RotationAngle);

                var templateRatio = _selectedTemplate.Width / _selectedTemplate.Height;

                // Below 0.0001 in both directions the release counts as a click, which uses the
                // template's own size centred on the pointer instead of the drag.
                var isClick = Math.Abs(rect.Width) < 0.0001 && Math.Abs(rect.Height) < 0.0001;

                // A width under MinWidth becomes MinWidth, and the height then follows the
                // template ratio. Example: MinWidth 50, ratio 2, dragged width 20 gives 50 by 25.
                // A width equal to MinWidth within 0.0001 also takes the ratio height.
                var calculatedWidth = Math.Abs(rect.Width) < _selectedTemplate.MinWidth ? _selectedTemplate.MinWidth : rect.Width;

                var calculatedHeight = Math.Abs(calculatedWidth - _selectedTemplate.MinWidth) < 0.0001 ? calculatedWidth / templateRatio : Math.Abs(rect.Height);
                var top = rect.Top;
                var left = rect.Left;
                var position = new Point(left, top);
                var canvasActualWidth = AssociatedObject.ActualWidth;
                var canvasActualHeight = AssociatedObject.ActualHeight;
                // Height over width of the canvas, used to turn a width fraction into a height
                // fraction with the same on-screen proportions.
                var canvasRatio = canvasActualHeight / canvasActualWidth;
                double relativeWidth;
                double relativeHeight;
                if (isClick)
                {
                    // The width fraction is Width over ReferenceWidth, and the height fraction is
                    // chosen so the on-screen box keeps the template ratio. Example: template
                    // 200×100, ReferenceWidth 800, canvas 600×900 gives relative width 0.25 and
                    // relative height 0.25/2/1.5 ≈ 0.0833, i.e. 150×75 on screen.
                    relativeWidth = _selectedTemplate.Width / _selectedTemplate.ReferenceWidth;
                    relativeHeight = relativeWidth / (_selectedTemplate.Width / _selectedTemplate.Height) / canvasRatio;

                    var centeredClickWidth = relativeWidth * canvasActualWidth;
                    var centeredClickHeight = relativeHeight * canvasActualHeight;
                    // Shifting by half the size centres the stamp on the click point.
                    var centeredLeft = left - centeredClickWidth * 0.5;
                    var centeredTop = top - centeredClickHeight * 0.5;

                    position = new Point(centeredLeft, centeredTop);
                }
                else
                {
                    // The dragged size is expressed as fractions of the canvas size.
                    relativeWidth = calculatedWidth / canvasActualWidth;
                    relativeHeight = calculatedHeight / canvasActualHeight;
                }

                var templateId = _selectedTemplate.Id;
                var image = _selectedTemplate.Image;
                double relativeTop;
                double relativeLeft;

                // Both helpers return fractions of the canvas and move or shrink the box so it
                // stays inside.
                if (isClick)
                {
                    CheckCanvasBoundsForClick(ref relativeWidth, canvasActualWidth, canvasActualHeight, position, ref relativeHeight, out relativeTop, out relativeLeft);
                }
                else
                {
                    CheckCanvasBoundsForSelection(ref relativeWidth, canvasActualWidth, canvasActualHeight, position, ref relativeHeight, out relativeTop, out relativeLeft, templateRatio, canvasRatio, _selectedTemplate.MinWidth);
                }

                // When the page appears in ModifiedPages, that entry's PageIndex is the index the
                // annotation is added under; otherwise the page's own index.
                var modifiedPage = _selectedDocumentPart.ModifiedPages.FirstOrDefault(x => x.Page == page);
                var annotationDisplayPage = modifiedPage?.PageIndex ?? page.PageIndex;
                // The stamp goes above every existing annotation on the page; an empty page starts
                // at 0.
                var zIndex = 0;
                if (page.Annotations.Any())
                {
                    zIndex = page.Annotations.Max(x => x.ZIndex);
                    zIndex++;
                }

                // Template text passes through StempelAnnotationTokenResolver when one is set and
                // is copied unchanged otherwise.
                var text = DocumentViewer.StempelAnnotationTokenResolver != null ? DocumentViewer.StempelAnnotationTokenResolver(_selectedTemplate.Text) : _selectedTemplate.Text;
                // The canvas size is stored as ReferenceWidth/ReferenceHeight next to the
                // fractions. RotationAngle is 360 minus the page angle, so a page at 90 gives 270
                // and an unrotated page gives 360.
                var annotation = new StempelAnnotation
                {
                    Id = -1,
                    TemplateId = templateId,
                    IsDirty = true,
                    RelativeHeight = relativeHeight,
                    RelativeWidth = relativeWidth,
                    RelativeTop = relativeTop,
                    RelativeLeft = relativeLeft,
                    ReferenceHeight = canvasActualHeight,
                    ReferenceWidth = canvasActualWidth,
                    ZIndex = zIndex,
                    Image = image,
                    MinWidth = _selectedTemplate.MinWidth,
                    RotationAllowed = _selectedTemplate?.RotationAllowed ?? false,
                    RotationAngle = 360 - page.RotationAngle,
                    Text = text,
                    RtfTextFieldBackground = _selectedTemplate.RtfTextFieldBackground != null ? _selectedTemplate.RtfTextFieldBackground : Brushes.Transparent,
                };

                // Only angles near 0 skip this, so 360 from an unrotated page still goes through
                // the check. The rotated footprint of the annotation is measured and the
                // annotation is corrected to fit the canvas.
                if (Math.Abs(annotation.RotationAngle) > 0.001)
                {
                    var transformedRectangle = new Rect(new Point(annotation.Left, annotation.Top), new Size(annotation.Width, annotation.Height)).TransformRectWithRotation(
                        new Point(0.5, 0.5), annotation.RotationAngle);
                    CheckBoundsforRotatedAnnotation(annotation, transformedRectangle, canvasActualWidth, canvasActualHeight);
                }
                // When validation fails nothing is added and add mode stays on.
                if (!AddAnnotationBehaviorBase.ValidateAnnotation(annotation, annotationDisplayPage))
                {
                    AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
                    return;
                }

                _selectedDocumentPart.AddAnnotation(annotation, annotationDisplayPage);
                // Each collection is added only when it is the exact list type it is cast to, and
                // the new annotation is then selected among the gathered items.
                var markers = DocumentViewer.ActiveDocument.Annotations as List<IAnnotation>;
                var annotations = DocumentViewer.ActiveDocument.Markers as IList<IMarker>;
                var list = new List<ISelectable>();
                if (markers != null)
                {
                    list.AddRange(markers);
                }
                if (annotations != null)
                {
                    list.AddRange(annotations);
                }
                list.Select(annotation);
                // Clearing the flag runs the toggle through the property callback, which unhooks
                // the handlers, so each activation places one stamp.
                AddModeActive = false;
                
            }
        }

        /// <summary>
        /// Running the toggle on attach covers property values set before the behavior was
        /// attached.
        /// </summary>
        protected override void OnAttached()
        {
            ToggleAnnotationAddMode();
            base.OnAttached();
        }

        /// <summary>
        /// The horizontal pass runs first. A box past the right edge is cut at the edge, unless
        /// that would go below MinWidth, in which case it is pushed left. A box starting left of 0
        /// moves to 0 and loses the outside part. Any width change recomputes the height from the
        /// ratio. The vertical pass only moves the box.
        /// </summary>
        private static void CheckCanvasBoundsForSelection(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight, Point position, ref double relativeHeight, out double relativeTop, out double relativeLeft, double templateRatio, double canvasRatio, double stempelMinWidth)
        {
            // calculate Width
            var width = relativeWidth * canvasActualWidth;
            if (position.X + width > canvasActualWidth)
            {
                // Example: canvas width 600, X 550, width 100, MinWidth 80 gives a cut width of
                // 50, so the width becomes 80/600 and the left edge (550 − 30)/600, ending exactly
                // at 600.
                var calculatedWidth = width - (position.X + width - canvasActualWidth);

                if (calculatedWidth < stempelMinWidth)
                {
                    relativeWidth = stempelMinWidth / canvasActualWidth;
                    relativeLeft = (position.X - (stempelMinWidth - calculatedWidth)) / canvasActualWidth;
                    relativeHeight = relativeWidth / templateRatio / canvasRatio;
                }
                else
                {
                    relativeWidth = calculatedWidth / canvasActualWidth;
                    relativeLeft = position.X / canvasActualWidth;
                    relativeHeight = relativeWidth / templateRatio / canvasRatio;
                }
            }
            else if (position.X < 0)
            {
                relativeLeft = 0;
                var visibleWidth = width + position.X;

                if (visibleWidth < stempelMinWidth)
                {
                    relativeWidth = stempelMinWidth / canvasActualWidth;
                    relativeHeight = relativeWidth / templateRatio / canvasRatio;
                }
                else
                {
                    relativeWidth = visibleWidth / canvasActualWidth;
                    relativeHeight = relativeWidth / templateRatio / canvasRatio;
                }
            }
            else
            {
                relativeLeft = position.X / canvasActualWidth;
            }

            var height = relativeHeight * canvasActualHeight;

            if (position.Y + height > canvasActualHeight)
            {
                // Equals (canvas height − height)/canvas height, so the bottom edge lands on the
                // canvas edge.
                relativeTop = (position.Y - (position.Y + height - canvasActualHeight)) / canvasActualHeight;
            }
            else if (position.Y < 0)
            {
                relativeTop = 0;
            }
            else
            {
                relativeTop = position.Y / canvasActualHeight;
            }

            // divideBy equals relativeHeight, so dividing the width by it keeps the ratio while
            // the height becomes the full canvas. Example: 1.25 by 0.5 becomes 1 by 0.4.
            if (relativeHeight > 1)
            {
                var divideBy = relativeHeight / 1;
                relativeHeight = 1;
                relativeTop = 0;
                relativeWidth = relativeWidth / divideBy;
            }
        }

        /// <summary>
        /// Negative coordinates are clamped to 0 first. A box larger than the canvas in one
        /// direction is set to half the canvas in that direction only. A box overflowing the right
        /// or bottom edge is then moved so its far edge meets that edge.
        /// </summary>
        private static void CheckCanvasBoundsForClick(ref double relativeWidth, double canvasActualWidth, double canvasActualHeight, Point position, ref double relativeHeight, out double relativeTop, out double relativeLeft)
        {
            if (position.X < 0)
            {
                position.X = 0;
            }

            if(position.Y < 0)
            {
                position.Y = 0;
            }

            // For a positive canvas width this means the fraction exceeds 1; the replacement is
            // 0.5.
            if(relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeWidth = canvasActualWidth / 2 / canvasActualWidth;
            }

            if(relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeHeight = canvasActualHeight / 2 / canvasActualHeight;
            }

            // Example: canvas height 900, relative height 0.1, Y 850 overflows, so the top
            // fraction becomes 810/900 = 0.9.
            if (position.Y + relativeHeight * canvasActualHeight > canvasActualHeight)
            {
                relativeTop = (canvasActualHeight - canvasActualHeight * relativeHeight) /
                              canvasActualHeight;
            }
            else
            {
                relativeTop = position.Y / canvasActualHeight;
            }

            if (position.X + relativeWidth * canvasActualWidth > canvasActualWidth)
            {
                relativeLeft = (canvasActualWidth - canvasActualWidth * relativeWidth) /
                               canvasActualWidth;
            }
            else
            {
                relativeLeft = position.X / canvasActualWidth;
            }
        }

        /// <summary>
        /// transformedRectangle is the rotated footprint, measured once before any change. An
        /// oversized footprint shrinks the annotation by its overflow: footprint 700, width 500 and
        /// canvas 600 give a width of 600 − 200 = 400. The annotation is then shifted by any
        /// overhang past top or left, or placed so the footprint's far edge meets the bottom or
        /// right.
        /// </summary>
        private static void CheckBoundsforRotatedAnnotation(IAnnotation pastedAnnotation, Rect transformedRectangle, double referenceWidth, double referenceHeight)
        {
            if (transformedRectangle.Width > referenceWidth)
            {
                var offset = transformedRectangle.Width - pastedAnnotation.Width;
                pastedAnnotation.Width = referenceWidth - offset;
            }

            if (transformedRectangle.Height > referenceHeight)
            {
                var offset = transformedRectangle.Height - pastedAnnotation.Height;
                pastedAnnotation.Height = referenceHeight - offset;
            }

            if (transformedRectangle.Top < 0)
            {
                var outOfCanvas = transformedRectangle.Top;
                pastedAnnotation.Top = pastedAnnotation.Top - outOfCanvas;
            }

            if (transformedRectangle.Left < 0)
            {
                var outOfCanvas = transformedRectangle.Left;
                pastedAnnotation.Left = pastedAnnotation.Left - outOfCanvas;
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
