/*
 * Drags an annotation across its page canvas and clamps it to the canvas edges. Drag start climbs
 * from the annotation control through a Grid to the ContentPresenter placed on the Canvas, caching
 * presenter, canvas, rotation and viewer. Each drag delta reuses that cache: it rotates the mouse
 * change into canvas space and writes corrected Canvas.Left and Canvas.Top values back to the
 * presenter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model.Annotations;

namespace Torderel.DocumentViewer.Controls.Annotations.Thumbs
{
    public class MoveThumb : Thumb
    {
        public static readonly DependencyProperty DragDisabledProperty =
            DependencyProperty.Register("DragDisabled", typeof(bool), typeof(MoveThumb), new PropertyMetadata(OnDragDisabledChanged));

        public static readonly DependencyProperty AnnotationContentControlProperty =
            DependencyProperty.Register("AnnotationContentControl", typeof(ContentControl), typeof(MoveThumb), new PropertyMetadata(null));

        private ContentPresenter? _canvasTopLeftContentPresenter;
        private Canvas? _canvas;
        private RotateTransform? _rotateTransform;
        private DocumentViewer? _documentViewer;

        private static void OnDragDisabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thumb = d as MoveThumb;
            if (thumb == null)
            {
                return;
            }

            thumb.ToggleDragDisabled();
        }

        /// <summary>
        /// Runs from the constructor with the default false, which subscribes the handlers, and
        /// afterwards only when the value actually changes, so they are never attached twice.
        /// </summary>
        private void ToggleDragDisabled()
        {
            if (DragDisabled)
            {
                DragStarted -= MoveThumb_DragStarted;
                DragDelta -= MoveThumb_DragDelta;
            }
            else
            {
                DragStarted += MoveThumb_DragStarted;
                DragDelta += MoveThumb_DragDelta;
            }
        }

        public bool DragDisabled
        {
            get { return (bool)GetValue(DragDisabledProperty); }
            set { SetValue(DragDisabledProperty, value); }
        }

        public ContentControl? AnnotationContentControl
        {
            get { return (ContentControl?)GetValue(AnnotationContentControlProperty); }
            set { SetValue(AnnotationContentControlProperty, value); }
        }

        public MoveThumb()
        {
            ToggleDragDisabled();
        }

        private void MoveThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (AnnotationContentControl == null)
                return;

            Grid? grid = VisualTreeHelper.GetParent(AnnotationContentControl) as Grid;
            if (grid == null)
                return;

            // The layout this expects is: annotation control, then a Grid, then the
            // ContentPresenter on the Canvas. Any other layout stops here.
            _canvasTopLeftContentPresenter = VisualTreeHelper.GetParent(grid) as ContentPresenter;
            if (_canvasTopLeftContentPresenter == null)
                return;

            // Null when the presenter has no RotateTransform, in which case drag deltas are used
            // unchanged.
            _rotateTransform = _canvasTopLeftContentPresenter.RenderTransform as RotateTransform;
            _canvas = VisualTreeHelper.GetParent(_canvasTopLeftContentPresenter) as Canvas;

            _documentViewer = _canvas.GetVisualAncestor<DocumentViewer>();

            _documentViewer?.RemoveAdorner();
        }

        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Proceeds only after a DragStarted has filled the cache.
            if (AnnotationContentControl == null || _canvasTopLeftContentPresenter == null || _canvas == null || _documentViewer == null)
                return;

            var annotation = AnnotationContentControl.DataContext as IAnnotation;

            if (annotation == null)
                return;

            bool isAdditionalSectionVisible = false;
            FrameworkElement? annotationContent = null;

            // Types are compared exactly, so any other type, including subclasses of these two,
            // searches for the Textmarker panel.
            if (annotation.GetType() == typeof(Haftnotiz))
                annotationContent = _canvasTopLeftContentPresenter.GetVisualDescendent<HaftnotizAdditionalInformationControl>();

            else if (annotation.GetType() == typeof(StempelAnnotation))
                annotationContent = _canvasTopLeftContentPresenter.GetVisualDescendent<StempelAdditionalInformationControl>();

            else
                annotationContent = _canvasTopLeftContentPresenter.GetVisualDescendent<TextmarkerAdditionalInformationControl>();

            // The panel counts only if it was found, has laid-out height, and the viewer shows
            // extra details. In that case the whole presenter, panel included, must stay inside
            // the page.
            if (annotationContent != null && annotationContent.ActualHeight > 0 && _documentViewer.AdditionalInformationOfAnnotationsVisible)
            {
                isAdditionalSectionVisible = true;
            }

            // Thumb deltas are in the thumb's possibly rotated coordinates. Rotating them turns
            // them into canvas directions; for example, at 90 degrees about the origin, a
            // rightward drag of 10 becomes a downward move of 10.
            var vector = new Point(e.HorizontalChange, e.VerticalChange);

            if (_rotateTransform != null)
            {
                vector = _rotateTransform.Transform(vector);
            }

            var left = Math.Ceiling(Canvas.GetLeft(_canvasTopLeftContentPresenter) + vector.X);
            var top = Math.Ceiling(Canvas.GetTop(_canvasTopLeftContentPresenter) + vector.Y);

            Rect newBounds;

            if (isAdditionalSectionVisible)
            {
                // The axis-aligned box in canvas coordinates before the move. Under rotation it
                // differs from Canvas.Left and Canvas.Top, so it is shifted by the same vector
                // below.
                newBounds = _canvasTopLeftContentPresenter.TransformToVisual(_canvas).TransformBounds(new Rect(0, 0, _canvasTopLeftContentPresenter.ActualWidth, _canvasTopLeftContentPresenter.ActualHeight));
            }
            else
            {
                newBounds = _canvasTopLeftContentPresenter.TransformToVisual(_canvas).TransformBounds(new Rect(0, 0, AnnotationContentControl.ActualWidth, AnnotationContentControl.ActualHeight));
            }

            newBounds.Y = Math.Ceiling(newBounds.Y + vector.Y);
            newBounds.X = Math.Ceiling(newBounds.X + vector.X);

            // The overshoot is subtracted from left rather than assigned to it, because the box
            // edge and Canvas.Left differ. Example: canvas 800 wide, box X 780, width 50 gives a
            // right edge of 830, so left drops by 30. The left edge is checked first, so a box
            // wider than the canvas ends flush at 0.
            if (newBounds.X < 0)
            {
                left -= newBounds.X;
            }
            else if (newBounds.X + newBounds.Width > _canvas.ActualWidth)
            {
                left -= (newBounds.X + newBounds.Width) - _canvas.ActualWidth;
            }

            // Same correction vertically, with the top edge taking priority over the bottom.
            if (newBounds.Y < 0)
            {
                top -= newBounds.Y;
            }
            else if (newBounds.Y + newBounds.Height > _canvas.ActualHeight)
            {
                top -= (newBounds.Y + newBounds.Height) - _canvas.ActualHeight;
            }

            Canvas.SetTop(_canvasTopLeftContentPresenter, top);
            Canvas.SetLeft(_canvasTopLeftContentPresenter, left);
        }
    }
}
