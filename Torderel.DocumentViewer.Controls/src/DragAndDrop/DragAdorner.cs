/*
 * Drag preview for the thumbnail drag and drop: a half-transparent picture of the dragged thumbnail
 * that follows the pointer on the given adorner layer until Destroy removes it. A missing source
 * container shows nothing.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls.DragAndDrop
{
    public class DragAdorner : Adorner
    {
        private readonly AdornerLayer _adornerLayer;
        private readonly UIElement _draggedElement;
        private double _left;
        private double _top;

        public DragAdorner(UIElement adornedElement, UIElement draggedElement, AdornerLayer adornerLayer)
            : base(adornedElement)
        {
            _draggedElement = draggedElement;
            _adornerLayer = adornerLayer;
            IsHitTestVisible = false;
            _adornerLayer?.Add(this);
        }

        public void UpdatePosition(double left, double top)
        {
            _left = left;
            _top = top;
            _adornerLayer?.Update(AdornedElement);
            InvalidateVisual();
        }

        public void Destroy()
        {
            _adornerLayer?.Remove(this);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_draggedElement == null)
                return;

            var size = _draggedElement.RenderSize;
            var brush = new VisualBrush(_draggedElement) { Opacity = 0.5 };
            drawingContext.DrawRectangle(brush, null, new Rect(new Point(_left, _top), size));
        }
    }
}
