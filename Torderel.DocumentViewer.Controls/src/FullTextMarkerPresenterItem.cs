/*
 * A list box item for one full-text marker that places itself on a MarkerPresenterPanel from its
 * Rectangle and switches visual states on mouse enter and leave. FullTextMarkerPresenter binds the
 * Rectangle when it prepares the container.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls
{
    public class FullTextMarkerPresenterItem : ListBoxItem
    {
        public FullTextMarkerPresenterItem()
        {
            DefaultStyleKey = typeof(FullTextMarkerPresenterItem);
            MouseEnter += (d, e) => UpdateVisualState();
            MouseLeave += (d, e) => UpdateVisualState();
        }

        #region -- DependencyProperty --
        public Rect Rectangle
        {
            get => (Rect) GetValue(RectangleProperty);
            set => SetValue(RectangleProperty, value);
        }

        /// <summary>
        /// Defaults to Rect.Empty so an item without a bound rectangle is not placed.
        /// </summary>
        public static readonly DependencyProperty RectangleProperty =
            DependencyProperty.Register("Rectangle", typeof(Rect), typeof(FullTextMarkerPresenterItem), new PropertyMetadata(Rect.Empty, OnRectangleChanged));

        private static void OnRectangleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((FullTextMarkerPresenterItem)dependencyObject).OnRectangleChanged((Rect)eventArgs.OldValue, (Rect)eventArgs.NewValue);
        }

        /// <summary>
        /// Called when the RectangleProperty dependency property has changed.
        /// </summary>
        protected virtual void OnRectangleChanged(Rect oldValue, Rect newValue)
        {
            // Rect.Empty has infinite position and negative infinite size, so it is never written
            // to the panel and the last valid placement stays.
            if (newValue.IsEmpty)
            {
                return;
            }

            // Left, top, height and width go to the panel's attached properties in whatever units
            // the bound rectangle carries after PositionConverter.
            MarkerPresenterPanel.SetLeft(this, newValue.Left);
            MarkerPresenterPanel.SetTop(this, newValue.Top);
            MarkerPresenterPanel.SetElementHeight(this, newValue.Height);
            MarkerPresenterPanel.SetElementWidth(this, newValue.Width);
        }
        #endregion

        /// <summary>
        /// Disabled takes priority over MouseOver, which takes priority over Normal; only mouse
        /// enter and leave call this.
        /// </summary>
        private void UpdateVisualState()
        {
            if (!IsEnabled)
            {
                VisualStateManager.GoToState(this, "Disabled", true);
            }
            else if (IsMouseOver)
            {
                VisualStateManager.GoToState(this, "MouseOver", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "Normal", true);
            }
        }
    }
}
