/*
 * Copies the colour of the first newly selected ITextmarkerTemplate into the ITextmarker that is
 * the list box's DataContext, passing it through TryFreeze. Deselections, other DataContext types
 * and other item types leave the marker unchanged.
 */
using System.Windows.Controls;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.Extensions;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class ListBoxColorPickerBehavior : Behavior<ListBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
        }

        private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems == null || e.AddedItems.Count <= 0) return;
            if (!(AssociatedObject.DataContext is ITextmarker editObject))
                return;
            if (!(e.AddedItems[0] is ITextmarkerTemplate selectedItem))
                return;
            editObject.Color = selectedItem.Color.TryFreeze();
        }
    }
}
