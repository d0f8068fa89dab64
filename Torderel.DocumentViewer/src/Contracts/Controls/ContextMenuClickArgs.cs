/*
 * What a selection context-menu entry gets when clicked: the selected image, where it lies on the
 * page and which document it comes from.
 */
using System.Windows;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class ContextMenuClickArgs
    {
        public BitmapWrapper Bitmap { get; set; }

        public int Dpi { get; set; }

        public int PageNumber { get; set; }

        public Size PageSize { get; set; }

        public int RotationAngleOfPage { get; set; }

        public Rect SelectionRectangle { get; set; }

        public Rect UnrotatedSelectionRectangle { get; set; }

        public FileDefinition OriginalDocumentDefinition { get; set; }
    }
}
