/*
 * Rotates an annotation's presenter by mouse drag around its RenderTransformOrigin and undoes any
 * step that would push the annotation's bounds off the page canvas. DragStarted records the pivot
 * in canvas coordinates, the vector from it to the mouse and the starting angle. Each DragDelta
 * adds the signed angle between that start vector and the current one to the starting angle,
 * applies it, forces layout and measures the rotated bounds. When those bounds leave the canvas it
 * restores the previous angle. The rotation is always relative to the drag's start, not
 * accumulated across deltas.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model.Annotations;

namespace Torderel.DocumentViewer.Controls.Annotations.Thumbs
{
    public class RotateThumb : Thumb
    {
        /// <summary>
        /// Angle at drag start; every delta adds to this instead of to the last applied angle.
        /// </summary>
        private double _initialAngle;
        private RotateTransform _rotateTransform;
        private Vector _startVector;
        /// <summary>
        /// Pivot in canvas coordinates, fixed for the whole drag.
        /// </summary>
        private Point _centerPoint;

        private ContentControl _annotationContentControl;
        private Canvas _canvas;
        private ContentPresenter _canvasTopLeftContentPresenter;
        private DocumentViewer _documentViewer;

        public RotateThumb()
        {
            DragDelta += new DragDeltaEventHandler(RotateThumb_DragDelta);
            DragStarted += new DragStartedEventHandler(RotateThumb_DragStarted);
        }

        private void RotateThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Lookups run again on every drag start, so they follow the visual tree as it is when
            // the drag begins.
            _annotationContentControl = this.DataContext as ContentControl;
            _documentViewer = this.GetVisualAncestor<DocumentViewer>();

            if (_annotationContentControl != null)
            {
                // The nearest ContentPresenter and Canvas above the annotation control are taken
                // as the positioned presenter and the page canvas.
                _canvasTopLeftContentPresenter = _annotationContentControl.GetVisualAncestor<ContentPresenter>();

                if (_canvasTopLeftContentPresenter == null) { return; }

                _canvas = _annotationContentControl.GetVisualAncestor<Canvas>();
                if (_canvas != null)
                {
                    // Example: a 200 by 100 presenter with origin (0.5, 0.5) pivots at its local
                    // point (100, 50), converted here to canvas coordinates.
                    _centerPoint = _canvasTopLeftContentPresenter.TranslatePoint(
                        new Point(_canvasTopLeftContentPresenter.ActualWidth *
                                  _canvasTopLeftContentPresenter.RenderTransformOrigin.X,
                            _canvasTopLeftContentPresenter.ActualHeight *
                            _canvasTopLeftContentPresenter.RenderTransformOrigin.Y), _canvas);

                    var startPoint = Mouse.GetPosition(_canvas);

                    _startVector = Point.Subtract(startPoint, _centerPoint);

                    _rotateTransform = _canvasTopLeftContentPresenter.RenderTransform as RotateTransform;
                    // Without a RotateTransform a new one at 0 degrees replaces the presenter's
                    // transform, and DragDelta reads it back from the presenter.
                    if (_rotateTransform == null)
                    {
                        _canvasTopLeftContentPresenter.RenderTransform = new RotateTransform(0);
                        _initialAngle = 0;
                    }
                    else
                    {
                        _initialAngle = _rotateTransform.Angle;
                    }
                }
            }
        }

        private void RotateThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (_annotationContentControl != null && _canvas != null && _documentViewer != null)
            {
                if (!(_annotationContentControl.DataContext is IAnnotation annotation))
                {
                    return;
                }

                var currentAngle = Mouse.GetPosition(_canvas);

                var deltaVector = Point.Subtract(currentAngle, _centerPoint);

                // Vector.AngleBetween returns signed degrees from -180 to 180, so a drag turns
                // either way.
                var angle = Vector.AngleBetween(_startVector, deltaVector);

                var rotateTransform = _canvasTopLeftContentPresenter.RenderTransform as RotateTransform;

                var oldAngle = rotateTransform.Angle;
                // Rounds to whole degrees and folds into [0, 360); adding 360 before the second %
                // 360 handles C#'s negative remainders. Example: start 10, drag -30 gives -20 %
                // 360 = -20, then 340; start 350, drag 25 gives 15.
                var newAngle = (((_initialAngle + System.Math.Round(angle, 0)) % 360) + 360) % 360;

                if (rotateTransform != null)
                {
                    rotateTransform.Angle = newAngle;
                }

                // Layout is forced so TransformToVisual below measures the new angle.
                _canvasTopLeftContentPresenter.InvalidateMeasure();
                _canvasTopLeftContentPresenter.UpdateLayout();

                Rect postTransformRectangle;

                var isAdditionalInformationControlVisible = false;

                FrameworkElement frameworkElementToCheck = null;
                // The exact type picks the additional information control; any type other than
                // Haftnotiz and StempelAnnotation uses the Textmarker one.
                if (annotation.GetType() == typeof(Haftnotiz))
                {
                    frameworkElementToCheck = _canvasTopLeftContentPresenter.GetVisualDescendent<HaftnotizAdditionalInformationControl>();
                }
                else if (annotation.GetType() == typeof(StempelAnnotation))
                {
                    frameworkElementToCheck = _canvasTopLeftContentPresenter.GetVisualDescendent<StempelAdditionalInformationControl>();
                }
                else
                {
                    frameworkElementToCheck = _canvasTopLeftContentPresenter.GetVisualDescendent<TextmarkerAdditionalInformationControl>();
                }

                if (frameworkElementToCheck != null
                    && frameworkElementToCheck.ActualHeight > 0
                    && _documentViewer.AdditionalInformationOfAnnotationsVisible)
                {
                    isAdditionalInformationControlVisible = true;
                }

                // With the information control showing, the whole presenter is measured; otherwise
                // only the annotation control's size from the presenter's origin.
                if (isAdditionalInformationControlVisible)
                {
                    postTransformRectangle = _canvasTopLeftContentPresenter.TransformToVisual(_canvas).TransformBounds(new Rect(0, 0, _canvasTopLeftContentPresenter.ActualWidth, _canvasTopLeftContentPresenter.ActualHeight));
                }
                else
                {
                    postTransformRectangle = _canvasTopLeftContentPresenter.TransformToVisual(_canvas).TransformBounds(new Rect(0, 0, _annotationContentControl.ActualWidth,
                        _annotationContentControl.ActualHeight));
                }

                // Any side past the canvas rejects the angle; an edge exactly on the border is
                // allowed here.
                if ((postTransformRectangle.X < 0)
                    || (postTransformRectangle.Y < 0)
                    || (postTransformRectangle.X + postTransformRectangle.Width > _canvas.ActualWidth)
                    || (postTransformRectangle.Y + postTransformRectangle.Height > _canvas.ActualHeight))
                {
                    // The last valid angle stays. The next delta still measures from the drag
                    // start, so moving the mouse back can pass again.
                    rotateTransform.Angle = oldAngle;
                    _canvasTopLeftContentPresenter.InvalidateMeasure();
                    _canvasTopLeftContentPresenter.UpdateLayout();
                }
            }
        }
    }
}
