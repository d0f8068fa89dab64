/*
 * Helpers of the thumbnail drag and drop: which half of a thumbnail the pointer is in, the list's
 * orientation, moving a page within a page list, and telling the pages of the active document
 * that their positions changed.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Model;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class DragAndDropHelper
    {
        /// <summary>
        /// True when the position (relative to the target) lies in the target's first half: the left
        /// half for a horizontal list, the upper half for a vertical one.
        /// </summary>
        public static bool IsInFirstHalfOfDropTarget(FrameworkElement dropTarget, Point position, bool horizontal)
        {
            return horizontal
                ? position.X < dropTarget.ActualWidth / 2
                : position.Y < dropTarget.ActualHeight / 2;
        }

        public static bool HasHorizontalOrientation(ThumbnailViewer thumbnailViewer)
        {
            return thumbnailViewer.Orientation == Orientation.Horizontal;
        }

        /// <summary>
        /// Moves the item at oldIndex in front of the item at targetIndex (firstHalf) or behind it.
        /// Returns whether the list changed.
        /// </summary>
        public static bool SwapIndices<T>(ObservableCollection<T> list, int oldIndex, int targetIndex, bool firstHalf)
        {
            if (oldIndex < 0 || targetIndex < 0 || oldIndex >= list.Count || targetIndex >= list.Count)
                return false;

            var newIndex = firstHalf ? targetIndex : targetIndex + 1;
            if (newIndex > oldIndex)
                newIndex--;

            if (newIndex == oldIndex)
                return false;

            list.Move(oldIndex, newIndex);
            return true;
        }

        public static void RaisePropertyChangedOnPages(DocumentViewer documentViewer)
        {
            if (!(documentViewer.ActiveDocument is DocumentBase document))
                return;

            foreach (var page in document.Pages)
            {
                if (page is PageBase pageBase)
                {
                    pageBase.RaisePropertyChanged(() => pageBase.PageIndex);
                    pageBase.RaisePropertyChanged(() => pageBase.PageNumber);
                }
            }
        }
    }
}
