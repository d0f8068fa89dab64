/*
 * Adjusts the right margin of a chosen spacer element so that a WrapPanel's children together fill
 * the panel's width. It recalculates whenever the panel's own size changes and whenever
 * UpdateOnChange receives a new value. The margin never drops below the right margin the spacer
 * had at the first update.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class WrapPanelAlignmentBehavior : Behavior<WrapPanel>
    {
        /// <summary>
        /// NaN until the first update stores the spacer's starting right margin, which then acts as
        /// the lower limit.
        /// </summary>
        private double _originalSpacerMarginRight;

        public static readonly DependencyProperty SpacerElementProperty = DependencyProperty.Register(
            "SpacerElement", typeof(FrameworkElement), typeof(WrapPanelAlignmentBehavior), new PropertyMetadata(default(FrameworkElement)));

        public FrameworkElement SpacerElement
        {
            get { return (FrameworkElement)GetValue(SpacerElementProperty); }
            set { SetValue(SpacerElementProperty, value); }
        }

        public static readonly DependencyProperty UpdateOnChangeProperty = DependencyProperty.Register(
            "UpdateOnChange", typeof(object), typeof(WrapPanelAlignmentBehavior), new PropertyMetadata(default(object), UpdateOnChangePropertyChangedCallback));

        private static void UpdateOnChangePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = dependencyObject as WrapPanelAlignmentBehavior;
            // Any change of UpdateOnChange, whatever the value, triggers a recalculation.
            behavior?.UpdateSpacer();
        }

        public object UpdateOnChange
        {
            get => GetValue(UpdateOnChangeProperty);
            set => SetValue(UpdateOnChangeProperty, value);
        }


        public WrapPanelAlignmentBehavior()
        {
            _originalSpacerMarginRight = double.NaN;
        }


        protected override void OnAttached()
        {
            AssociatedObject.SizeChanged += AssociatedObjectSizeChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SizeChanged -= AssociatedObjectSizeChanged;
        }

        private void AssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSpacer();
        }

        private void UpdateSpacer()
        {
            // With no children or no spacer there is nothing to align, and all margins stay as
            // they are.
            if (AssociatedObject == null || AssociatedObject.Children.Count == 0 || SpacerElement == null)
            {
                return;
            }
            SaveOriginalSpacerElementMarginRight();
            SpacerElement.Margin = GetNewSpacerElementMargin(GetActualRequiredWidthOfAllChildren());
        }

        /// <summary>
        /// The sum includes the spacer itself with its current margin, so adding the leftover width
        /// to that margin keeps the result steady on the next pass.
        /// </summary>
        private double GetActualRequiredWidthOfAllChildren()
        {
            return
                AssociatedObject.Children.OfType<FrameworkElement>()
                    .Sum(frameworkElement => GetRequiredWidthOfElement(frameworkElement));
        }

        private Thickness GetNewSpacerElementMargin(double requiredWidth)
        {
            // Example: a panel 600 wide, children needing 520 and a right margin of 10 give a new
            // margin of 90; the next pass sees 600 needed and keeps 90. If the panel shrinks to
            // 400, 90 - 200 is below 10, so the margin returns to 10.
            var actualWidth = AssociatedObject.ActualWidth - requiredWidth;
            var newMarginRight = SpacerElement.Margin.Right + actualWidth;
            return new Thickness(SpacerElement.Margin.Left, SpacerElement.Margin.Top,
                newMarginRight <= _originalSpacerMarginRight ? _originalSpacerMarginRight : newMarginRight,
                SpacerElement.Margin.Bottom);
        }

        private void SaveOriginalSpacerElementMarginRight()
        {
            if (double.IsNaN(_originalSpacerMarginRight))
            {
                _originalSpacerMarginRight = SpacerElement.Margin.Right;
            }
        }

        private static double GetRequiredWidthOfElement(FrameworkElement frameworkElement)
        {
            // OfType drops null children before this is called, so the NaN fallback applies only
            // to a null argument.
            return frameworkElement?.ActualWidth +
                frameworkElement?.Margin.Left + frameworkElement?.Margin.Right ?? double.NaN;
        }
    }
}
