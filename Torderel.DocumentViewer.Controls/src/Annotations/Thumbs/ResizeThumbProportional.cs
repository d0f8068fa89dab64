/*
 * Resizes a stamp annotation from one of its four corner handles. It keeps the stamp template's
 * height-to-width ratio, keeps the opposite corner in place and keeps the stamp inside its page
 * canvas, also when rotated. On load the thumb walks the visual tree once to fill the fields that
 * both drag handlers read. Drag start selects the annotation and brings it forward. Each drag
 * delta derives a vertical step from the horizontal one and checks minimum size and every canvas
 * side against the current bounds. Only when all checks pass does it move the presenter and grow
 * the image.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model.Annotations;
using Point = System.Windows.Point;

namespace Torderel.DocumentViewer.Controls.Annotations.Thumbs
{
    /// <summary>
    /// The corner this thumb stands for comes from its own VerticalAlignment and
    /// HorizontalAlignment. Only the four Top/Bottom with Left/Right combinations are handled; any
    /// other combination throws once a step passes the checks.
    /// </summary>
    public class ResizeThumbProportional : Thumb
    {
        /// <summary>
        /// The annotation's ContentControl, taken from this thumb's DataContext; its own
        /// DataContext holds the IAnnotation.
        /// </summary>
        private ContentControl _annotationContentControl;
        private Canvas _canvas;
        /// <summary>
        /// Grandparent of the annotation control. It carries Canvas.Left, Canvas.Top and the
        /// RenderTransform, so moving and rotating act on it rather than on the annotation control.
        /// </summary>
        private ContentPresenter _canvasTopLeftContentPresenter;
        private DocumentViewer _documentViewer;

        /// <summary>
        /// Template whose Id matches the annotation's TemplateId; its Height and Width fix the
        /// resize ratio. It is assigned last in the Loaded handler, so a non-null value means the
        /// image, rich text box and presenter lookups all succeeded.
        /// </summary>
        private IStempelAnnotationTemplate _stempelAnnotationTemplate;
        /// <summary>
        /// Its Width and Height are what a drag changes; its MinWidth and MinHeight bound how far
        /// it can shrink.
        /// </summary>
        private Image _stempelImage;
        private BindableRichTextBox _richTextBox;
        /// <summary>
        /// Null when the presenter's transform is not a RotateTransform; the angle then reads as 0
        /// everywhere.
        /// </summary>
        private RotateTransform _rotateTransform;

        public ResizeThumbProportional()
        {
            // Loaded must run before a drag does anything: until it has filled the fields,
            // DragDelta returns at its guard.
            DragStarted += new DragStartedEventHandler(ResizeThumb_DragStarted);
            DragDelta += new DragDeltaEventHandler(ResizeThumb_DragDelta);
            Loaded += new RoutedEventHandler(ResizeThumb_Loaded);
        }

        private void ResizeThumb_Loaded(object sender, RoutedEventArgs e)
        {
            _documentViewer = this.GetVisualAncestor<DocumentViewer>();
            _annotationContentControl = this.DataContext as ContentControl;
            // Each lookup ends the method early on a miss. That leaves the later fields null, so
            // DragDelta's guard turns every drag into a no-op.
            if (_annotationContentControl == null) { return; }

            _stempelImage = _annotationContentControl.GetVisualDescendent<Image>();
            if (_stempelImage == null) { return; }

            _richTextBox = _annotationContentControl.GetVisualDescendent<BindableRichTextBox>();
            // The rich text box is not used further in this class, but a stamp without one leaves
            // the thumb inactive.
            if (_richTextBox == null) { return; }

            // Expected nesting is Canvas, ContentPresenter, Grid, annotation ContentControl; any
            // other layout ends the lookup here.
            if (!(VisualTreeHelper.GetParent(_annotationContentControl) is Grid gridParent)) { return; }

            _canvasTopLeftContentPresenter = VisualTreeHelper.GetParent(gridParent) as ContentPresenter;
            if (_canvasTopLeftContentPresenter == null) { return; }

            _rotateTransform = _canvasTopLeftContentPresenter.RenderTransform as RotateTransform;
            _canvas = VisualTreeHelper.GetParent(_canvasTopLeftContentPresenter) as Canvas;

            if (!(_annotationContentControl.DataContext is IAnnotation annotation))
            {
                return;
            }

            if (_documentViewer.StempelAnnotationTemplates == null) { return; }
            // FirstOrDefault leaves the template null when no Id matches, which disables resizing
            // for this stamp.
            var stempelTemplates = _documentViewer.StempelAnnotationTemplates.ToList();

            _stempelAnnotationTemplate = stempelTemplates.FirstOrDefault(x => x.Id == annotation.TemplateId);
        }

        /// <summary>
        /// Removes only the adorners attached to the viewer element itself, not those of its
        /// descendants. It does nothing when there is no viewer, no adorner layer or no adorner.
        /// </summary>
        private void RemoveAdorner()
        {
            if (_documentViewer == null)
            {
                return;
            }

            var myAdornerLayer = AdornerLayer.GetAdornerLayer(_documentViewer);

            // Get all the adorner controls from the adorner layer for the current UIElement
            var adorners = myAdornerLayer?.GetAdorners(_documentViewer);

            if (adorners == null)
            {
                return;
            }

            // Remove all the adorner controls from the current UIElement
            foreach (Adorner toRemove in adorners)
            {
                myAdornerLayer.Remove(toRemove);
            }
        }

        /// <summary>
        /// Runs once per drag before any DragDelta. It builds the selectable set from the
        /// document's annotations and markers, passes it with the dragged annotation to Select, and
        /// gives the viewer keyboard focus.
        /// </summary>
        private void ResizeThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (_canvas == null || _annotationContentControl == null)
            {
                return;
            }

            var pageContainerItemContainer = _canvas.GetVisualAncestor<PageViewerItem>();
            // Direct cast: a page item whose DataContext is not an IPage throws here.
            var page = (IPage)pageContainerItemContainer.DataContext;
            var selectedAnnotation = _annotationContentControl.DataContext as IAnnotation;

            var annotations = page.Annotations;
            // The as-casts accept only a concrete List<IAnnotation> and an IList<IMarker>. Other
            // collection types are skipped and add nothing to the selectable list.
            var documentAnnotations = _documentViewer.ActiveDocument.Annotations as List<IAnnotation>;
            var markers = _documentViewer.ActiveDocument.Markers as IList<IMarker>;
            var selectableObjects = new List<ISelectable>();

            if (documentAnnotations != null)
            {
                selectableObjects.AddRange(documentAnnotations);
            }

            if (markers != null)
            {
                selectableObjects.AddRange(markers);
            }

            selectableObjects.Select(selectedAnnotation);

            Keyboard.Focus(_documentViewer);

            // Adorners are cleared before ReOrderZIndices is called on the page's annotations with
            // the dragged one.
            RemoveAdorner();
            annotations.ReOrderZIndices(selectedAnnotation);
        }

        /// <summary>
        /// Each call applies one proportional step or none. A failing check rejects the whole step,
        /// so width and height never get out of ratio.
        /// </summary>
        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (_annotationContentControl == null || _canvasTopLeftContentPresenter == null || _canvas == null || _stempelAnnotationTemplate == null)
            {
                return;
            }

            if (!(_annotationContentControl.DataContext is IAnnotation annotation))
            {
                return;
            }

            // Bounds are measured before the change; each check adds or subtracts the delta
            // itself.
            var resizingRectangleRelativeToCanvas = GetResizingRectangleRelativeToCanvas(annotation);
            var ratio = _stempelAnnotationTemplate.Height / _stempelAnnotationTemplate.Width;

            // Only horizontal mouse movement drives the size; vertical mouse movement is ignored
            // and the height follows from the ratio.
            var deltaHorizontal = NormalizeHorizontalDelta(e.HorizontalChange);
            // Example: with ratio 0.5, a normalized horizontal step of 10 gives a vertical step of
            // 5.
            var deltaVertical = deltaHorizontal * ratio;

            // All four canvas sides are tested whichever corner is dragged. None of the checks
            // changes state, and && stops at the first failure.
            if (CheckMinWidth(deltaHorizontal) &&
                CheckMinHeight(deltaVertical) &&
                CheckBoundariesForLeft(resizingRectangleRelativeToCanvas, deltaHorizontal) &&
                CheckBoundariesForRight(resizingRectangleRelativeToCanvas, deltaHorizontal) &&
                CheckBoundariesForBottom(resizingRectangleRelativeToCanvas, deltaVertical) &&
                CheckBoundariesForTop(resizingRectangleRelativeToCanvas, deltaVertical))
            {
                // Computed before the image grows, because the formulas read the presenter's
                // current Canvas.Left, Canvas.Top and rotation. At angle 0 a bottom-right drag
                // leaves both unchanged, while a top-left step of 10 by 5 moves them by -10 and
                // -5.
                var newLeft = CalculateNewLeft(deltaHorizontal, deltaVertical);
                var newTop = CalculateNewTop(deltaHorizontal, deltaVertical);

                _canvasTopLeftContentPresenter.SetValue(Canvas.LeftProperty, newLeft);
                _canvasTopLeftContentPresenter.SetValue(Canvas.TopProperty, newTop);

                _stempelImage.Width += deltaHorizontal;
                _stempelImage.Height += deltaVertical;
            }

            // Marked handled whether or not the step was applied.
            e.Handled = true;
        }

        /// <summary>
        /// Exact type match: subclasses of StempelAnnotation and every other type throw, so every
        /// drag of another annotation type fails here. The returned control may be null when none
        /// lies under the presenter.
        /// </summary>
        private FrameworkElement GetStempelAdditionalInformationControl(IAnnotation annotation)
        {
            if (annotation.GetType() == typeof(StempelAnnotation))
            {
                return _canvasTopLeftContentPresenter.GetVisualDescendent<StempelAdditionalInformationControl>();
            }

            throw new System.NotImplementedException("Proportional resizing is only available for Stempel!");
        }

        /// <summary>
        /// Returns the axis-aligned box, in canvas coordinates, around the rotated element,
        /// starting at the presenter's origin. It uses the presenter's full size while the
        /// additional information control is showing, otherwise only the annotation control's size.
        /// </summary>
        private System.Windows.Rect GetResizingRectangleRelativeToCanvas(IAnnotation annotation)
        {
            var additionalInformationControl = GetStempelAdditionalInformationControl(annotation);

            var isAdditionalInformationControlVisible = additionalInformationControl != null
                                                        && additionalInformationControl.ActualHeight > 0
                                                        && _documentViewer.AdditionalInformationOfAnnotationsVisible;
            FrameworkElement element;

            if (!isAdditionalInformationControlVisible)
            {
                element = _annotationContentControl;
            }
            else
            {
                element = _canvasTopLeftContentPresenter;
            }

            // Example: a 100 by 50 element rotated by 90 degrees gives a box 50 wide and 100 high.
            return _canvasTopLeftContentPresenter.TransformToVisual(_canvas)
                .TransformBounds(new System.Windows.Rect(0, 0, element.ActualWidth, element.ActualHeight));
        }

        private bool IsDraggingBottomRight()
        {
            return VerticalAlignment == VerticalAlignment.Bottom && HorizontalAlignment == HorizontalAlignment.Right;
        }

        private bool IsDraggingBottomLeft()
        {
            return VerticalAlignment == VerticalAlignment.Bottom && HorizontalAlignment == HorizontalAlignment.Left;
        }

        private bool IsDraggingTopRight()
        {
            return VerticalAlignment == VerticalAlignment.Top && HorizontalAlignment == HorizontalAlignment.Right;
        }

        private bool IsDraggingTopLeft()
        {
            return VerticalAlignment == VerticalAlignment.Top && HorizontalAlignment == HorizontalAlignment.Left;
        }

        /// <summary>
        /// We want the right and the left ResizeThumb to drag in the same direction.
        /// Therefor we use normalize the horizontal change depending on the ResizeThumbs' aligments.
        /// </summary>
        /// <param name="horizontalDelta">The delta the given drag had on the horizontal axis.</param>
        /// <returns>The normalized delta.</returns>
        private double NormalizeHorizontalDelta(double horizontalDelta)
        {
            // Example: a left-side thumb dragged 8 to the left reports -8 and returns +8, growing
            // the stamp as a right-side thumb dragged 8 to the right does.
            return HorizontalAlignment != HorizontalAlignment.Left ? horizontalDelta : -horizontalDelta;
        }

        /// <summary>
        /// Dispatches on the corner; the four formulas differ in which edges stay fixed.
        /// </summary>
        private double CalculateNewLeft(double deltaHorizontal, double deltaVertical)
        {
            var transformOrigin = _canvasTopLeftContentPresenter.RenderTransformOrigin;

            var angleInRadians = GetRotationAngleInRadians();

            if (IsDraggingBottomRight())
            {
                return CalculateNewLeftForBottomRight(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingBottomLeft())
            {
                return CalculateNewLeftForBottomLeft(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingTopRight())
            {
                return CalculateNewLeftForTopRight(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingTopLeft())
            {
                return CalculateNewLeftForTopLeft(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            throw new System.NotImplementedException("Do not support " + VerticalAlignment + " / " + HorizontalAlignment);
        }

        private double CalculateNewTop(double deltaHorizontal, double deltaVertical)
        {
            var transformOrigin = _canvasTopLeftContentPresenter.RenderTransformOrigin;
            var angleInRadians = GetRotationAngleInRadians();

            if (IsDraggingBottomRight())
            {
                return CalculateNewTopForBottomRight(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingBottomLeft())
            {
                return CalculateNewTopForBottomLeft(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingTopRight())
            {
                return CalculateNewTopForTopRight(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            if (IsDraggingTopLeft())
            {
                return CalculateNewTopForTopLeft(transformOrigin, deltaHorizontal, deltaVertical, angleInRadians);
            }

            throw new System.NotImplementedException("Do not support " + VerticalAlignment + " / " + HorizontalAlignment);
        }

        /// <summary>
        /// The rotation terms vanish at angle 0, so Left stays. Otherwise they offset the shift of
        /// the pivot as the size changes. Example at 90 degrees, origin (0.5, 0.5), deltas 10 and
        /// 5: Left moves by 0.5*5*(-1) - 0.5*10*1 = -7.5.
        /// </summary>
        private double CalculateNewLeftForBottomRight(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetLeft(_canvasTopLeftContentPresenter) +
                transformOrigin.Y * deltaVertical * System.Math.Sin(-angleInRadians) -
                transformOrigin.X * deltaHorizontal * (1 - System.Math.Cos(angleInRadians));
        }

        /// <summary>
        /// Same example at 90 degrees: Top moves by -0.5*5*1 + 0.5*10*1 = +2.5; at angle 0 it
        /// stays.
        /// </summary>
        private double CalculateNewTopForBottomRight(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetTop(_canvasTopLeftContentPresenter) -
                transformOrigin.Y * deltaVertical * (1 - System.Math.Cos(-angleInRadians)) +
                transformOrigin.X * deltaHorizontal * System.Math.Sin(angleInRadians);
        }

        /// <summary>
        /// At angle 0 this reduces to Left - deltaHorizontal, shifting the presenter left by the
        /// growth so the right edge stays put.
        /// </summary>
        private double CalculateNewLeftForBottomLeft(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetLeft(_canvasTopLeftContentPresenter) -
                deltaHorizontal * System.Math.Cos(angleInRadians) +
                transformOrigin.X * -deltaHorizontal * (1 - System.Math.Cos(angleInRadians)) +
                -deltaVertical * transformOrigin.Y * System.Math.Sin(angleInRadians);
        }

        /// <summary>
        /// At angle 0 every term after Top is zero, so the stamp grows downward from an unchanged
        /// top.
        /// </summary>
        private double CalculateNewTopForBottomLeft(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetTop(_canvasTopLeftContentPresenter) -
                transformOrigin.Y * deltaVertical * (1 - System.Math.Cos(-angleInRadians)) +
                ((-deltaHorizontal * System.Math.Sin(angleInRadians)) - transformOrigin.X * -deltaHorizontal * System.Math.Sin(angleInRadians));
        }

        /// <summary>
        /// At angle 0 the result is the unchanged Left, so the left edge stays put.
        /// </summary>
        private double CalculateNewLeftForTopRight(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetLeft(_canvasTopLeftContentPresenter) -
                deltaHorizontal * (transformOrigin.X) * (1 - System.Math.Cos(angleInRadians)) -
                deltaVertical * System.Math.Sin(-angleInRadians) +
                transformOrigin.Y * deltaVertical * System.Math.Sin(-angleInRadians);
        }

        /// <summary>
        /// At angle 0 this reduces to Top - deltaVertical, so the stamp grows upward while its
        /// bottom edge stays put.
        /// </summary>
        private double CalculateNewTopForTopRight(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetTop(_canvasTopLeftContentPresenter) +
                transformOrigin.X * deltaHorizontal * System.Math.Sin(angleInRadians) -
                deltaVertical * System.Math.Cos(-angleInRadians) -
                transformOrigin.Y * deltaVertical * (1 - System.Math.Cos(-angleInRadians));
        }

        /// <summary>
        /// At angle 0 this reduces to Left - deltaHorizontal.
        /// </summary>
        private double CalculateNewLeftForTopLeft(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetLeft(_canvasTopLeftContentPresenter) +
                ((-deltaVertical * System.Math.Sin(-angleInRadians)) - transformOrigin.Y * -deltaVertical * System.Math.Sin(-angleInRadians))
                 + ((-deltaHorizontal * System.Math.Cos(angleInRadians)) + transformOrigin.X * -deltaHorizontal * (1 - System.Math.Cos(angleInRadians)));
        }

        /// <summary>
        /// At angle 0 this reduces to Top - deltaVertical; with the Left formula that keeps the
        /// bottom-right corner fixed.
        /// </summary>
        private double CalculateNewTopForTopLeft(Point transformOrigin, double deltaHorizontal, double deltaVertical, double angleInRadians)
        {
            return Canvas.GetTop(_canvasTopLeftContentPresenter) +
                -deltaVertical * System.Math.Cos(-angleInRadians) +
                transformOrigin.Y * -deltaVertical * (1 - System.Math.Cos(-angleInRadians))
                    + ((-deltaHorizontal * System.Math.Sin(angleInRadians)) - transformOrigin.X * -deltaHorizontal * System.Math.Sin(angleInRadians));
        }

        /// <summary>
        /// Gets the rotation angle in radians.
        /// </summary>
        private double GetRotationAngleInRadians() => (_rotateTransform?.Angle ?? 0) * System.Math.PI / 180;

        /// <summary>
        /// Gets the rotation angle in degrees.
        /// </summary>
        private double GetRotationAngleInDegrees() => _rotateTransform?.Angle ?? 0;

        /// <summary>
        /// Checks the minimum width of a rectangle.
        /// </summary>
        /// <param name="horizontalDelta">The delta width of the rectangle.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckMinWidth(double horizontalDelta) => _stempelImage.MinWidth < _stempelImage.Width + horizontalDelta;

        /// <summary>
        /// Checks the minimum height of a rectangle.
        /// </summary>
        /// <param name="verticalDelta">The delta height of the rectangle.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckMinHeight(double verticalDelta) => _stempelImage.MinHeight < _stempelImage.Height + verticalDelta;

        /// <summary>
        /// Checks if the resized rectangle collides with the bottom of the canvas.
        /// </summary>
        /// <param name="postTransformRectangle">The rectangle in its current state (pre delta).</param>
        /// <param name="deltaVertical">The delta in vertical direction.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckBoundariesForBottom(System.Windows.Rect postTransformRectangle, double deltaVertical)
        {
            var angle = GetRotationAngleInDegrees();

            if (angle >= 0 && angle < 90)
            {
                // Example at 0 degrees: box Y 700, Height 80, canvas height 780 and delta 5 give
                // 785 > 780, so the step is refused.
                if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 0 && LeftIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 90 && angle < 180)
            {
                if (LeftIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 90 && TopIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 180 && angle < 270)
            {
                if (TopIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 180 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 270 && angle <= 360)
            {
                if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 270 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the resized rectangle collides with the top of the canvas.
        /// </summary>
        /// <param name="postTransformRectangle">The rectangle in its current state (pre delta).</param>
        /// <param name="deltaVertical">The delta in vertical direction.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckBoundariesForTop(System.Windows.Rect postTransformRectangle, double deltaVertical)
        {
            var angle = GetRotationAngleInDegrees();

            if (angle >= 0 && angle < 90)
            {
                if (TopIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 0 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 90 && angle < 180)
            {
                if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 90 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 180 && angle < 270)
            {
                if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 180 && LeftIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }
            else if (angle >= 270 && angle <= 360)
            {
                if (LeftIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }

                if (angle > 270 && TopIsSmallerThanZero(postTransformRectangle, deltaVertical))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the resized rectangle collides with the right border of the canvas.
        /// </summary>
        /// <param name="postTransformRectangle">The rectangle in its current state (pre delta).</param>
        /// <param name="deltaHorizontal">The delta in horizontal direction.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckBoundariesForRight(System.Windows.Rect postTransformRectangle, double deltaHorizontal)
        {
            var angle = GetRotationAngleInDegrees();

            if (angle >= 0 && angle < 90)
            {
                if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 0 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 90 && angle < 180)
            {
                if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 90 && LeftIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 180 && angle < 270)
            {
                if (LeftIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 180 && TopIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 270 && angle <= 360)
            {
                if (TopIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 270 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the resized rectangle collides with the left border of the canvas.
        /// </summary>
        /// <param name="postTransformRectangle">The rectangle in its current state (pre delta).</param>
        /// <param name="deltaHorizontal">The delta in horizontal direction.</param>
        /// <returns>Returns a bool whether the provided dimensions pass the check.</returns>
        private bool CheckBoundariesForLeft(System.Windows.Rect postTransformRectangle, double deltaHorizontal)
        {
            var angle = GetRotationAngleInDegrees();

            if (angle >= 0 && angle < 90)
            {
                if (LeftIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 0 && TopIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 90 && angle < 180)
            {
                if (TopIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 90 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 180 && angle < 270)
            {
                if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 180 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }
            else if (angle >= 270 && angle <= 360)
            {
                if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }

                if (angle > 270 && LeftIsSmallerThanZero(postTransformRectangle, deltaHorizontal))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The width and height helpers add the delta to the far edge, and the left and top helpers
        /// subtract it from the near edge. Each assumes the whole growth lands on that side.
        /// </summary>
        private bool WidthIsGreaterThanCanvas(System.Windows.Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.X + postTransformRectangle.Width + delta > _canvas.ActualWidth;
        }

        /// <summary>
        /// Reaching zero already fails: Y 5 with delta 5 gives 0 &lt;= 0, so the step is refused.
        /// </summary>
        private static bool TopIsSmallerThanZero(System.Windows.Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.Y - delta <= 0;
        }

        private static bool LeftIsSmallerThanZero(System.Windows.Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.X - delta <= 0;
        }

        private bool HeightIsGreaterThanCanvas(System.Windows.Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.Y + postTransformRectangle.Height + delta > _canvas.ActualHeight;
        }
    }
}
