/*
 * Scroll helpers that forward horizontal or vertical offset changes, with optional animation, to
 * the first ScrollCanvas in a ScrollViewer's visual subtree.
 */
using System.Windows.Controls;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class ScrollViewerExtensions
    {
        /// <summary>
        /// The search is breadth first, so the ScrollCanvas nearest the ScrollViewer is used.
        /// </summary>
        internal static ScrollCanvas GetScrollCanvas(this ScrollViewer scrollViewer)
        {
            return scrollViewer.GetVisualDescendent<ScrollCanvas>();
        }


        public static void ScrollToHorizontalOffset(this ScrollViewer scrollViewer, double offset, bool isAnimated)
        {
            // If no ScrollCanvas is found, the call silently does nothing.
            var scrollCanvas = scrollViewer.GetScrollCanvas();
            scrollCanvas?.SetHorizontalOffset(offset, isAnimated);
        }

        public static void ScrollToVerticalOffset(this ScrollViewer scrollViewer, double offset, bool isAnimated, bool forced = false)
        {
            var scrollCanvas = scrollViewer.GetScrollCanvas();
            scrollCanvas?.SetVerticalOffset(offset, isAnimated, forced: forced);
        }
    }
}
