/*
 * Insertion marker for the thumbnail drag and drop: a line along the edge of the target thumbnail
 * where the dragged page would be inserted (its leading edge, or its trailing edge when the insert
 * index lies behind it), across the list's orientation. Added to the given adorner layer at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls.DragAndDrop
{
    public class InsertionAdorner : Adorner
    {
        private readonly ThumbnailViewer _thumbnailViewer;
        private readonly ThumbnailViewerItem _target;
        private readonly int _indexToInsert;

        public InsertionAdorner(ThumbnailViewer thumbnailViewer, ThumbnailViewerItem target, int indexToInsert, AdornerLayer adornerLayer)
            : base(thumbnailViewer)
        {
            _thumbnailViewer = thumbnailViewer;
            _target = target;
            _indexToInsert = indexToInsert;
            IsHitTestVisible = false;
            adornerLayer?.Add(this);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_target == null || !_thumbnailViewer.IsAncestorOf(_target))
                return;

            var targetIndex = _thumbnailViewer.ItemContainerGenerator.IndexFromContainer(_target);
            var bounds = _target.TransformToAncestor(_thumbnailViewer).TransformBounds(new Rect(_target.RenderSize));
            var after = _indexToInsert > targetIndex;
            var pen = new Pen(Brushes.Black, 2);

            if (_thumbnailViewer.Orientation == Orientation.Vertical)
            {
                var y = after ? bounds.Bottom : bounds.Top;
                drawingContext.DrawLine(pen, new Point(bounds.Left, y), new Point(bounds.Right, y));
            }
            else
            {
                var x = after ? bounds.Right : bounds.Left;
                drawingContext.DrawLine(pen, new Point(x, bounds.Top), new Point(x, bounds.Bottom));
            }
        }
    }
}
