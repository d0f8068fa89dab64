/*
 * Selection over a set of annotations, markers or templates: the given item becomes the only one
 * selected; without one, every item is deselected.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class SelectableExtensions
    {
        public static void Select<T>(this IEnumerable<T> selectables, T selected = null) where T : class, ISelectable
        {
            foreach (var selectable in selectables)
            {
                selectable.IsSelected = ReferenceEquals(selectable, selected);
            }
        }
    }
}
