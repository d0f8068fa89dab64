/*
 * Carries an image selection's result: the bitmap, the source page's size, number, DPI and
 * rotation, the selection rectangle as shown and unrotated, and an optional hide callback.
 */
using System;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Controls;

namespace Torderel.DocumentViewer.Controls
{
    public class ImageSelectionCompletedEventArgs : EventArgs
    {
        public BitmapWrapper Bitmap { get; set; }
        public Size OriginalPageSize { get; set; }
        public int PageNumber { get; set; }
        public int Dpi { get; set; }
        public Rect SelectionRect { get; set; }
        public Rect UnrotatedSelectionRect { get; set; }
        public int RotationAngleOfPage { get; set; }
        public Action? HideSelectionRect { get; set; }
    }
}
