 /*
  * Keeps two side columns of a Grid, found by name along with their expanders, within the grid's
  * width when it changes. If both columns plus a 30-unit gap fit, it only caps each column's
  * MaxWidth at the room left beside the other, clamped to MinWidth and MaxWidth. Otherwise it
  * shrinks both widths one unit per step, leaving a column alone while its expander is collapsed
  * or has no width. It stops when the columns fit or neither width can shrink, then fixes each
  * column's Width and MaxWidth to the result.
  */
 using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class ExpanderResizeBehavior : Behavior<Grid>
    {
        /// <summary>
        /// With the default of 0, ForceIntoBoundaries returns 0 for every input, so MaxWidth has to
        /// be set for the columns to get any room.
        /// </summary>
        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.Register("MaxWidth", typeof(double), typeof(ExpanderResizeBehavior), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.Register("MinWidth", typeof(double), typeof(ExpanderResizeBehavior), new PropertyMetadata(0.0));

        private ColumnDefinition _left;
        private ColumnDefinition _right;
        private Expander _leftExpander;
        private Expander _rightExpander;

        public double MaxWidth
        {
            get => (double)GetValue(MaxWidthProperty);
            set => SetValue(MaxWidthProperty, value);
        }
        public double MinWidth
        {
            get => (double)GetValue(MinWidthProperty);
            set => SetValue(MinWidthProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // All four names must be registered in the grid's name scope; a missing one leaves a
            // null field and the resize handler then fails.
            _left = (ColumnDefinition)AssociatedObject.FindName("ocrViewColumn");
            _right = (ColumnDefinition)AssociatedObject.FindName("ocrRightViewColumn");
            _leftExpander = (Expander)AssociatedObject.FindName("OcrExpander");
            _rightExpander = (Expander)AssociatedObject.FindName("OcrRightExpander");

            AssociatedObject.SizeChanged += SizeOnParentSizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= SizeOnParentSizeChanged;
        }

        private void SizeOnParentSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            if (!sizeChangedEventArgs.WidthChanged)
                return;
            double totalSize = sizeChangedEventArgs.NewSize.Width;
            // Example: total 800, left 200, right 300 gives 530 ≤ 800. With MinWidth 100 and
            // MaxWidth 500, the left cap becomes 470 and the right cap becomes min(500, 570) =
            // 500.
            if (_left.ActualWidth  + _right.ActualWidth + 30 <= totalSize)
            {
                _left.MaxWidth = ForceIntoBoundaries(totalSize - _right.ActualWidth  - 30);
                _right.MaxWidth = ForceIntoBoundaries(totalSize - _left.ActualWidth - 30);
                return;
            }
            double leftWidth = _left.ActualWidth;
            double rightWidth = _right.ActualWidth;

            // Example: total 500, left 300, right 250, MinWidth 100, both expanded. Each pass
            // takes 1 from both, so after 35 passes 265 + 215 + 30 = 510. After 40 passes, 260 +
            // 210 + 30 = 500 ends the loop.
            while (leftWidth + rightWidth + 30 > totalSize && 
                   (leftWidth > MinWidth || rightWidth > MinWidth))
            {
                double newLeftWidth = DecrementAndBound(leftWidth, _leftExpander);
                double newRightWidth = DecrementAndBound(rightWidth, _rightExpander);
                if (newLeftWidth == leftWidth && newRightWidth == rightWidth)
                    break;
                leftWidth = newLeftWidth;
                rightWidth = newRightWidth;
            }
            // Width and MaxWidth are both set to the shrunk value, so the columns cannot grow back
            // until a later resize takes the fitting branch and raises the caps.
            _right.Width = new GridLength(rightWidth);
            _left.Width = new GridLength(leftWidth);
            _left.MaxWidth = leftWidth;
            _right.MaxWidth = rightWidth;
        }

        private double DecrementAndBound(double value, Expander expander)
        {
            // A column shrinks only when its expander is open and has a visible width of at least
            // 0.1; otherwise it keeps its width.
            if (!(Math.Abs(expander.ActualWidth) < 0.1) && expander.IsExpanded)
                return ForceIntoBoundaries(value - 1);

            return value;
        }

        private double ForceIntoBoundaries(double value)
        {
            // The result is clamped into [MinWidth, MaxWidth], so a width above MaxWidth drops to
            // MaxWidth in one step.
            return Math.Min(MaxWidth, Math.Max(value, MinWidth));
        }
    }
}
