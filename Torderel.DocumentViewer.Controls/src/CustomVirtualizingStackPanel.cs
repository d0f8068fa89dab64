/*
 * Arranges the realized item containers one after another along the panel's orientation, showing
 * only those from the first scrolled-to item up to the point where the viewport is full. Children
 * before the scroll offset, or beyond the available length, are arranged into an empty rectangle
 * rather than removed. Because the running length starts at zero, the first shown child sits at
 * the top or left edge.
 */
using Torderel.DocumentViewer.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// A custom StackPanel. We need to override the ArrangeOverride method since this method
    /// is called before the ItemsControl knows how many containers are visible.
    /// </summary>
    internal class CustomVirtualizingStackPanel : VirtualizingStackPanel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            ItemsControl.GetItemsOwner(this);
            var resultSize = finalSize;
            if (Orientation == Orientation.Vertical)
            {
                resultSize.Height = 0;
            }
            else
            {
                resultSize.Width = 0;
            }
            var generator = ItemContainerGenerator;

            var childIndex = 0;
            foreach (UIElement child in Children)
            {
                var currentChildSize = child.DesiredSize;
                // Maps the child's realized position to its item index and compares it with the
                // offset rounded down; when the offset counts items, an offset of 3.6 hides items
                // 0 to 2.
                var prevOutOfBounds = generator.IndexFromGeneratorPosition(
                                          new GeneratorPosition(childIndex, 0)) <
                                      Math.Floor(Orientation == Orientation.Vertical
                                          ? VerticalOffset
                                          : HorizontalOffset);
                // Checked before this child is placed: with a height of 500 and children 200 high,
                // children start at 0, 200 and 400, the total then reaches 600, and every later
                // child is hidden.
                var destinationOutOfBounds =
                    (Orientation == Orientation.Horizontal && resultSize.Width > finalSize.Width)
                    || (Orientation == Orientation.Vertical && resultSize.Height > finalSize.Height);

                var hideChild = prevOutOfBounds || destinationOutOfBounds;

                if (Orientation == Orientation.Vertical)
                {
                    // Shifted by the cross-axis scroll offset and stretched to the panel's full
                    // cross-axis length.
                    var destinationRect = new Rect(-HorizontalOffset, resultSize.Height, finalSize.Width,
                        currentChildSize.Height);
                    if (destinationRect.IsEmpty | hideChild)
                    {
                        // A hidden child adds nothing to the running size, so it takes up no room.
                        child.Arrange(new Rect());
                    }
                    else
                    {
                        child.Arrange(destinationRect);

                        resultSize.Width = Math.Max(resultSize.Width, currentChildSize.Width);
                        resultSize.Height += currentChildSize.Height;
                    }
                }
                else
                {
                    var destinationRect = new Rect(resultSize.Width, -VerticalOffset, currentChildSize.Width, finalSize.Height);
                    if (destinationRect.IsEmpty | hideChild)
                    {
                        child.Arrange(new Rect());
                    }
                    else
                    {
                        child.Arrange(destinationRect);

                        resultSize.Width += currentChildSize.Width;
                        resultSize.Height = Math.Max(resultSize.Height, currentChildSize.Height);
                    }
                }

                childIndex++;
            }

			// The actual length of the children may be shorter than what we would return here.
			// The StackPanel manually aligns the top left child with the scroll viewer (it doesn't actually resize the children).
			// So the size returned should be only as big as necessary so that the scroll bar is sized properly.
			return finalSize;
        }

    }
}
