/*
 * Resizes an annotation on a page canvas when the user drags one of its handles, and selects and
 * raises the annotation when the drag begins. On Loaded the thumb walks up the visual tree from
 * its DataContext to find three things: the annotation's ContentControl, the rotated
 * ContentPresenter that positions it on the Canvas, and the Canvas itself. The drag handlers rely
 * on these cached references and do nothing useful until they are set. Each DragDelta picks a
 * height and/or width change from the thumb's own VerticalAlignment and HorizontalAlignment. It
 * then shifts Canvas.Top/Left to make up for the rotation, and drops the step if the rotated
 * bounds would leave the canvas.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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

#endregion

namespace Torderel.DocumentViewer.Controls.Annotations.Thumbs
{
    /// <summary>
    /// The thumb's alignment within the annotation template decides which edges it moves. Top or
    /// Bottom changes height and Left or Right changes width, so a corner does both. Center or
    /// Stretch on an axis leaves that axis alone.
    /// </summary>
    public class ResizeThumb : Thumb
    {
        #region fields

        /// <summary>
        /// Taken from this thumb's DataContext; its Width/Height are what a drag changes, and its
        /// own DataContext is the IAnnotation.
        /// </summary>
        private ContentControl _annotationContentControl;
        private Canvas _canvas;
        /// <summary>
        /// Grandparent of the annotation control. It carries Canvas.Top/Left and the optional
        /// rotation, so position corrections are written here rather than on the annotation
        /// control.
        /// </summary>
        private ContentPresenter _canvasTopLeftContentPresenter;
        private DocumentViewer _documentViewer;
        /// <summary>
        /// Null when the presenter has no RotateTransform; the drag code then treats the angle as
        /// 0.
        /// </summary>
        private RotateTransform _rotateTransform;

        #endregion

        #region constructor

        public ResizeThumb()
        {
            // Loaded must run before a drag, because the handlers below depend on the references
            // it caches.
            DragStarted += ResizeThumb_DragStarted;
            DragDelta += ResizeThumb_DragDelta;
            Loaded += ResizeThumb_Loaded;
        }

        #endregion

        #region methods

        private void ResizeThumb_Loaded(object sender, RoutedEventArgs e)
        {
            _documentViewer = this.GetVisualAncestor<DocumentViewer>();
            _annotationContentControl = DataContext as ContentControl;

            // Each lookup depends on the previous one. An early return leaves the remaining fields
            // null, and both drag handlers check for that before using them.
            if (_annotationContentControl == null) return;

            // The expected chain is annotation control, then Grid, then ContentPresenter, then
            // Canvas; any other parent type stops the resolution here.
            var gridVisualParent = VisualTreeHelper.GetParent(_annotationContentControl) as Grid;

            if (gridVisualParent == null) return;

            _canvasTopLeftContentPresenter = VisualTreeHelper.GetParent(gridVisualParent) as ContentPresenter;

            if (_canvasTopLeftContentPresenter == null) return;

            _rotateTransform = _canvasTopLeftContentPresenter.RenderTransform as RotateTransform;
            _canvas = VisualTreeHelper.GetParent(_canvasTopLeftContentPresenter) as Canvas;
        }

        /// <summary>
        /// Clears every adorner placed on the viewer element itself, not those on its children. If
        /// the viewer, its adorner layer or the adorner array is missing, it does nothing.
        /// </summary>
        private void RemoveAdorner()
        {
            if (_documentViewer == null)
            {
                return;
            }

            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_documentViewer);

            if (adornerLayer == null)
            {
                return;
            }

            Adorner[] adorners = adornerLayer.GetAdorners(_documentViewer);

            if (adorners == null)
            {
                return;
            }

            foreach (Adorner adorner in adorners)
            {
                adornerLayer.Remove(adorner);
            }
        }

        private void ResizeThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Without all references from Loaded, the drag proceeds without selecting or
            // reordering anything.
            if (_canvas == null || _annotationContentControl == null || _documentViewer == null) return;
            // The PageViewerItem's DataContext is cast directly to IPage, so the canvas is
            // expected to sit inside a page item bound to a page.
            PageViewerItem pageViewerItem = _canvas.GetVisualAncestor<PageViewerItem>();
            IPage page = (IPage)pageViewerItem.DataContext;
            IAnnotation annotation = _annotationContentControl.DataContext as IAnnotation;
            ObservableCollection<IAnnotation> annotations = page.Annotations;
            // The as-casts only pick up collections of exactly these shapes; anything else adds
            // nothing to the selectable set.
            List<IAnnotation> documentAnnotations = _documentViewer.ActiveDocument.Annotations as List<IAnnotation>;
            IList<IMarker> documentMarkers = _documentViewer.ActiveDocument.Markers as IList<IMarker>;
            List<ISelectable> allSelectables = new List<ISelectable>();

            if (documentAnnotations != null)
            {
                allSelectables.AddRange(documentAnnotations);
            }

            if (documentMarkers != null)
            {
                allSelectables.AddRange(documentMarkers);
            }

            // The combined list lets the selection see markers as well as annotations.
            allSelectables.Select(annotation);

            Keyboard.Focus(_documentViewer);
            RemoveAdorner();

            // Exact type comparison: only a Textmarker itself keeps its z-order. Every other
            // annotation, including types derived from Textmarker, is reordered within the page's
            // collection.
            if (annotation.GetType() == typeof(Textmarker)) return;
            annotations.ReOrderZIndices(annotation);
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (_annotationContentControl != null && _canvasTopLeftContentPresenter != null && _canvas != null)
            {
                IAnnotation annotation = _annotationContentControl.DataContext as IAnnotation;
                if (annotation == null) return;
                double deltaY;
                double deltaX;
                // Rotation in radians. It stays 0 without a RotateTransform, which makes every
                // sine term 0 and every cosine term 1.
                double theta = 0;
                // RenderTransformOrigin is relative (0..1 of the presenter's size), so resizing
                // moves the rotation centre; the position formulas below counteract that shift.
                Point rOrigin = _canvasTopLeftContentPresenter.RenderTransformOrigin;
                if (_rotateTransform != null)
                    theta = _rotateTransform.Angle * Math.PI / 180;
                bool documentviewerIsInformationtextReplaced = false;
                FrameworkElement additionalInformationControl;
                // Picks the info panel type by the annotation's exact type. Anything that is
                // neither a Haftnotiz nor a StempelAnnotation is looked up as a Textmarker panel.
                if (annotation.GetType() == typeof(Haftnotiz))
                {
                    additionalInformationControl =
                        _canvasTopLeftContentPresenter.GetVisualDescendent<HaftnotizAdditionalInformationControl>();
                }
                else if (annotation.GetType() == typeof(StempelAnnotation))
                {
                    additionalInformationControl =
                        _canvasTopLeftContentPresenter.GetVisualDescendent<StempelAdditionalInformationControl>();
                }
                else
                {
                    additionalInformationControl =
                        _canvasTopLeftContentPresenter.GetVisualDescendent<TextmarkerAdditionalInformationControl>();
                }

                // When the panel is shown and laid out, the bounds check measures the whole
                // presenter (annotation plus panel); otherwise it measures only the annotation
                // control.
                if (additionalInformationControl != null &&
                                additionalInformationControl.ActualHeight > 0 &&
                                _documentViewer.AdditionalInformationOfAnnotationsVisible)
                {
                    documentviewerIsInformationtextReplaced = true;
                }
                // Axis-aligned bounds of the rotated element in canvas coordinates, taken once
                // before either axis changes. The horizontal checks therefore see the size from
                // before this event's vertical step.
                Rect postTransformRectangle;
                if (documentviewerIsInformationtextReplaced)
                {
                    postTransformRectangle = _canvasTopLeftContentPresenter
                        .TransformToVisual(_canvas)
                        .TransformBounds(new Rect(0, 0, _canvasTopLeftContentPresenter.ActualWidth,
                            _canvasTopLeftContentPresenter.ActualHeight));
                }
                else
                {
                    postTransformRectangle = _canvasTopLeftContentPresenter
                        .TransformToVisual(_canvas).TransformBounds(new Rect(0, 0,
                            _annotationContentControl.ActualWidth,
                            _annotationContentControl.ActualHeight));
                }

                // Center or Stretch skips the vertical part entirely, so a side handle only
                // resizes width.
                switch (VerticalAlignment)
                {
                    case VerticalAlignment.Bottom:
                        // A negative deltaY means grow. Dragging the bottom edge down by 10.4
                        // gives Min(-10.4, ...) = -10.4, which Ceiling makes -10, so the height
                        // grows by 10. The second argument caps shrinking: with ActualHeight 100
                        // and MinHeight 30, an upward drag of 90 yields Min(90, 70) = 70, leaving
                        // a height of 30.
                        deltaY = Math.Ceiling(Math.Min(-e.VerticalChange,
                            _annotationContentControl.ActualHeight - _annotationContentControl.MinHeight));
                        // Keeps the top edge fixed on screen while the rotation centre moves. At
                        // 0° both corrections are zero. At 90° with origin Y 0.5, growing by 10
                        // (deltaY -10) gives Top - 5 and Left - 5.
                        double changeTopBottom = Canvas.GetTop(_canvasTopLeftContentPresenter) +
                                                 rOrigin.Y * deltaY * (1 - Math.Cos(-theta));
                        double changeLeftBottom = Canvas.GetLeft(_canvasTopLeftContentPresenter) -
                                                  deltaY * rOrigin.Y *
                                                  Math.Sin(-theta);
                        double angleBottom;
                        if (_rotateTransform != null)
                        {
                            angleBottom = _rotateTransform.Angle;
                        }
                        else
                        {
                            angleBottom = 0;
                        }

                        // Each quadrant tests the canvas edges the growing side can reach; the
                        // second test is skipped on the exact axis angle. A failed test breaks out
                        // of the switch, discarding this step's vertical change rather than
                        // clamping it. Angles below 0 or above 360 match no branch and are not
                        // tested.
                        if (angleBottom >= 0 && angleBottom < 90)
                        {
                            if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaY) ||
                                angleBottom > 0 && LeftIsSmallerThanZero(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleBottom >= 90 && angleBottom < 180)
                        {
                            if (LeftIsSmallerThanZero(postTransformRectangle, deltaY) ||
                                angleBottom > 90 && TopIsSmallerThanZero(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleBottom >= 180 && angleBottom < 270)
                        {
                            if (TopIsSmallerThanZero(postTransformRectangle, deltaY) ||
                                angleBottom > 180 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleBottom >= 270 && angleBottom <= 360)
                        {
                            if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaY) ||
                                angleBottom > 270 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }

                        // Height floors at 0. The new position is applied with the size so the
                        // fixed edge does not jump.
                        double heightBottom = _annotationContentControl.Height - deltaY;
                        _annotationContentControl.Height = heightBottom < 0 ? 0 : heightBottom;
                        Canvas.SetTop(_canvasTopLeftContentPresenter, changeTopBottom);
                        Canvas.SetLeft(_canvasTopLeftContentPresenter, changeLeftBottom);
                        break;
                    case VerticalAlignment.Top:
                        // Here a positive VerticalChange shrinks: dragging the top edge down 10
                        // gives deltaY 10, capped at ActualHeight - MinHeight.
                        deltaY =
                            Math.Ceiling(Math.Min(e.VerticalChange,
                                _annotationContentControl.ActualHeight -
                                _annotationContentControl.MinHeight));
                        // The moved edge is the top, so the position shifts by the full deltaY
                        // along the rotated vertical axis, plus the rotation-centre correction. At
                        // 0° this reduces to Top + deltaY with Left unchanged: a 10-pixel downward
                        // drag moves Top by 10 and cuts the height by 10, keeping the bottom edge
                        // in place.
                        double changeTopTopCenterTop = Canvas.GetTop(_canvasTopLeftContentPresenter) +
                                                       deltaY * Math.Cos(-theta) + rOrigin.Y * deltaY * (1 - Math.Cos(-theta));
                        double changeLeftTopCenterTop = Canvas.GetLeft(_canvasTopLeftContentPresenter) +
                                                        deltaY * Math.Sin(-theta) - rOrigin.Y * deltaY * Math.Sin(-theta);
                        double angleTopCenterTop;
                        if (_rotateTransform != null)
                        {
                            angleTopCenterTop = _rotateTransform.Angle;
                        }
                        else
                        {
                            angleTopCenterTop = 0;
                        }

                        // Same scheme as for the bottom edge, checking the canvas edges the top
                        // side can reach in each quadrant.
                        if (angleTopCenterTop >= 0 && angleTopCenterTop < 90)
                        {
                            if (TopIsSmallerThanZero(postTransformRectangle, deltaY) ||
                                angleTopCenterTop > 0 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleTopCenterTop >= 90 && angleTopCenterTop < 180)
                        {
                            if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaY) ||
                                angleTopCenterTop > 90 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleTopCenterTop >= 180 && angleTopCenterTop < 270)
                        {
                            if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaY) ||
                                angleTopCenterTop > 180 && LeftIsSmallerThanZero(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }
                        else if (angleTopCenterTop >= 270 && angleTopCenterTop <= 360)
                        {
                            if (LeftIsSmallerThanZero(postTransformRectangle, deltaY) ||
                                angleTopCenterTop > 270 && TopIsSmallerThanZero(postTransformRectangle, deltaY))
                            {
                                break;
                            }
                        }

                        Canvas.SetTop(_canvasTopLeftContentPresenter, changeTopTopCenterTop);
                        Canvas.SetLeft(_canvasTopLeftContentPresenter, changeLeftTopCenterTop);
                        double heightTop = _annotationContentControl.Height - deltaY;
                        _annotationContentControl.Height = heightTop < 0 ? 0 : heightTop;
                        break;
                }

                // Runs even when the vertical step was discarded, so a corner handle can still
                // resize width when its height step is blocked.
                switch (HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        // Mirrors the Top case on the X axis: a rightward drag shrinks.
                        // HorizontalChange 7.3 gives Min(7.3, ActualWidth - MinWidth), which
                        // Ceiling makes 8, and at 0° Left moves by 8.
                        deltaX = Math.Ceiling(Math.Min(e.HorizontalChange,
                            _annotationContentControl.ActualWidth - _annotationContentControl.MinWidth));
                        double changeTopLeft = Canvas.GetTop(_canvasTopLeftContentPresenter) +
                                               deltaX * Math.Sin(theta) - rOrigin.X * deltaX * Math.Sin(theta);
                        double changeLeftLeft = Canvas.GetLeft(_canvasTopLeftContentPresenter) +
                                                deltaX * Math.Cos(theta) + rOrigin.X * deltaX * (1 - Math.Cos(theta));
                        double angleLeft;
                        if (_rotateTransform != null)
                        {
                            angleLeft = _rotateTransform.Angle;
                        }
                        else
                        {
                            angleLeft = 0;
                        }

                        // Quadrant checks for the left side, with the same break-to-discard rule
                        // as the vertical edges.
                        if (angleLeft >= 0 && angleLeft < 90)
                        {
                            if (LeftIsSmallerThanZero(postTransformRectangle, deltaX) ||
                                angleLeft > 0 && TopIsSmallerThanZero(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleLeft >= 90 && angleLeft < 180)
                        {
                            if (TopIsSmallerThanZero(postTransformRectangle, deltaX) ||
                                angleLeft > 90 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleLeft >= 180 && angleLeft < 270)
                        {
                            if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaX) ||
                                angleLeft > 180 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleLeft >= 270 && angleLeft <= 360)
                        {
                            if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaX) ||
                                angleLeft > 270 && LeftIsSmallerThanZero(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }

                        Canvas.SetLeft(_canvasTopLeftContentPresenter, changeLeftLeft);
                        Canvas.SetTop(_canvasTopLeftContentPresenter, changeTopLeft);
                        // Only the MinWidth cap in deltaX limits shrinking: ActualWidth 80 with
                        // MinWidth 20 allows at most 60 per step.
                        _annotationContentControl.Width -= deltaX;
                        break;
                    case HorizontalAlignment.Right:
                        // Same sign convention as the bottom edge: dragging right by 12 gives
                        // deltaX -12, and subtracting it widens by 12. At 0° neither Top nor Left
                        // changes, so the left edge stays put.
                        deltaX = Math.Ceiling(Math.Min(-e.HorizontalChange,
                            _annotationContentControl.ActualWidth - _annotationContentControl.MinWidth));
                        double changeTopRight = Canvas.GetTop(_canvasTopLeftContentPresenter) -
                                                rOrigin.X * deltaX * Math.Sin(theta);
                        double changeLeftRight = Canvas.GetLeft(_canvasTopLeftContentPresenter) + deltaX * rOrigin.X *
                            (1 - Math.Cos(theta));
                        double angleRight;
                        if (_rotateTransform != null)
                        {
                            angleRight = _rotateTransform.Angle;
                        }
                        else
                        {
                            angleRight = 0;
                        }

                        // Quadrant checks for the right side, as for the other edges.
                        if (angleRight >= 0 && angleRight < 90)
                        {
                            if (WidthIsGreaterThanCanvas(postTransformRectangle, deltaX) ||
                                angleRight > 0 && HeightIsGreaterThanCanvas(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleRight >= 90 && angleRight < 180)
                        {
                            if (HeightIsGreaterThanCanvas(postTransformRectangle, deltaX) ||
                                angleRight > 90 && LeftIsSmallerThanZero(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleRight >= 180 && angleRight < 270)
                        {
                            if (LeftIsSmallerThanZero(postTransformRectangle, deltaX) ||
                                angleRight > 180 && TopIsSmallerThanZero(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }
                        else if (angleRight >= 270 && angleRight <= 360)
                        {
                            if (TopIsSmallerThanZero(postTransformRectangle, deltaX) ||
                                angleRight > 270 && WidthIsGreaterThanCanvas(postTransformRectangle, deltaX))
                            {
                                break;
                            }
                        }

                        Canvas.SetTop(_canvasTopLeftContentPresenter, changeTopRight);
                        Canvas.SetLeft(_canvasTopLeftContentPresenter, changeLeftRight);
                        _annotationContentControl.Width -= deltaX;
                        break;
                }
            }

            // Marked handled even when references are missing or a step was discarded.
            e.Handled = true;
        }

        /// <summary>
        /// Tests the right edge after the step. With X 500, Width 90 and delta -15 the edge would
        /// be at 605, which is blocked on a canvas 600 wide.
        /// </summary>
        private bool WidthIsGreaterThanCanvas(Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.X + postTransformRectangle.Width - delta > _canvas.ActualWidth;
        }

        /// <summary>
        /// Negative delta means growth, so a top at 3 growing by 5 gives -2 and is blocked; landing
        /// exactly on 0 also blocks.
        /// </summary>
        private static bool TopIsSmallerThanZero(Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.Y + delta <= 0;
        }

        /// <summary>
        /// Same test for the left edge. Like the other checks, it shifts one bounding-box edge by
        /// the raw delta without projecting it through the rotation.
        /// </summary>
        private static bool LeftIsSmallerThanZero(Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.X + delta <= 0;
        }

        /// <summary>
        /// Compares the grown height with the room below the box's top. Y 400, Height 150 and delta
        /// -60 on a canvas 600 high gives 210 &gt; 200, so the step is blocked.
        /// </summary>
        private bool HeightIsGreaterThanCanvas(Rect postTransformRectangle, double delta)
        {
            return postTransformRectangle.Height - delta >
                   _canvas.ActualHeight - postTransformRectangle.Y;
        }

        #endregion
    }
}
