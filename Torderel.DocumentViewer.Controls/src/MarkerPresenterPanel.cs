/*
 * Lays out children by fractions of its own size: each child's attached Left, Top, ElementWidth
 * and ElementHeight are multiplied by the panel's final width or height. Changing any of those
 * values on a child whose visual parent is this panel triggers a new layout pass, so a marker
 * moves as soon as its values change. The panel asks for no size of its own and fills whatever its
 * parent gives it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls
{
	public class MarkerPresenterPanel : Panel
	{
		/// <summary>
		/// Fraction of the panel height; the default 0 puts the child on the top edge, and a child
		/// left at all defaults is arranged with zero size.
		/// </summary>
		public static readonly DependencyProperty TopProperty =
			 DependencyProperty.RegisterAttached("Top", typeof(double),
				  typeof(MarkerPresenterPanel), new PropertyMetadata(0.0, OnTopChanged));

		public static double GetTop(DependencyObject obj)
		{
			return (double)obj.GetValue(TopProperty);
		}

		public static void SetTop(DependencyObject obj, double value)
		{
			obj.SetValue(TopProperty, value);
		}


		/// <summary>
		/// Only an element whose direct visual parent is a MarkerPresenterPanel causes a relayout;
		/// elsewhere the value is just stored.
		/// </summary>
		private static void OnTopChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
		{
			if (VisualTreeHelper.GetParent(dependencyObject) is MarkerPresenterPanel presenterPanel)
				presenterPanel.InvalidateMeasure();
		}


		public static readonly DependencyProperty LeftProperty =
			 DependencyProperty.RegisterAttached("Left", typeof(double),
				  typeof(MarkerPresenterPanel), new PropertyMetadata(0.0, OnLeftChanged));

		public static double GetLeft(DependencyObject obj)
		{
			return (double)obj.GetValue(LeftProperty);
		}

		public static void SetLeft(DependencyObject obj, double value)
		{
			obj.SetValue(LeftProperty, value);
		}


		private static void OnLeftChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
		{
			if (VisualTreeHelper.GetParent(dependencyObject) is MarkerPresenterPanel presenterPanel)
				presenterPanel.InvalidateMeasure();
		}


		public static readonly DependencyProperty ElementHeightProperty =
			 DependencyProperty.RegisterAttached("ElementHeight", typeof(double),
				  typeof(MarkerPresenterPanel), new PropertyMetadata(0.0, OnElementHeightChanged));

		public static double GetElementHeight(DependencyObject obj)
		{
			return (double)obj.GetValue(ElementHeightProperty);
		}

		public static void SetElementHeight(DependencyObject obj, double value)
		{
			obj.SetValue(ElementHeightProperty, value);
		}


		private static void OnElementHeightChanged(DependencyObject dependencyObject,
			 DependencyPropertyChangedEventArgs eventArgs)
		{
			if (VisualTreeHelper.GetParent(dependencyObject) is MarkerPresenterPanel presenterPanel)
				presenterPanel.InvalidateMeasure();
		}


		public static readonly DependencyProperty ElementWidthProperty =
			 DependencyProperty.RegisterAttached("ElementWidth", typeof(double),
				  typeof(MarkerPresenterPanel), new PropertyMetadata(0.0, OnElementWidthChanged));

		public static double GetElementWidth(DependencyObject obj)
		{
			return (double)obj.GetValue(ElementWidthProperty);
		}

		public static void SetElementWidth(DependencyObject obj, double value)
		{
			obj.SetValue(ElementWidthProperty, value);
		}


		private static void OnElementWidthChanged(DependencyObject dependencyObject,
			 DependencyPropertyChangedEventArgs eventArgs)
		{
			if (VisualTreeHelper.GetParent(dependencyObject) is MarkerPresenterPanel presenterPanel)
				presenterPanel.InvalidateMeasure();
		}

		/// <summary>
		/// Children get unlimited space so each reaches its natural size, but the arranged size
		/// comes only from the fractions; the base call reports a desired size of zero.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			foreach (UIElement element in Children)
			{
				element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			}

			return base.MeasureOverride(availableSize);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			foreach (UIElement element in Children)
			{
				// For example, Left 0.1, Width 0.2, Top 0.5 and Height 0.05 in a 1000 by 800 panel
				// give a 200 by 40 rectangle at (100, 400).
				var left = GetLeft(element) * finalSize.Width;
				var width = GetElementWidth(element) * finalSize.Width;
				var top = GetTop(element) * finalSize.Height;
				var height = GetElementHeight(element) * finalSize.Height;
				element.Arrange(new Rect(new Point(left, top), new Size(width, height)));
			}

			return base.ArrangeOverride(finalSize);
		}
	}
}
