/*
 * Shows a ListBox of page thumbnails whose items panel and scroll bars are rebuilt whenever
 * Orientation changes, always using CustomVirtualizingStackPanel. Each container is a
 * ThumbnailViewerItem that receives the list's DocumentViewer when it is created. As containers
 * are prepared and cleared, the list tracks them so tab-stop changes can reach each one. When
 * VirtualizeModel is true, each IVirtualizedItem model is told to realize or drop its thumbnail
 * data at the same points. Selection changes scroll the selected item into view, and OnKeyDown
 * reroutes arrow keys and Shift+Tab to step the selection back one item and focus its container.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls
{
    public class ThumbnailViewer : ListBox
    {
        /// <summary>
        /// Default true; the change callback pushes the new value to every tracked container's
        /// IsTabStop and to the list's own IsTabStop.
        /// </summary>
        public static readonly DependencyProperty CanUserSelectProperty = DependencyProperty.Register("CanUserSelect",
            typeof(bool), typeof(ThumbnailViewer), new PropertyMetadata(true, OnCanUserSelectChanged));

        public static readonly DependencyProperty DocumentViewerProperty = DependencyProperty.Register(
            "DocumentViewer", typeof(DocumentViewer), typeof(ThumbnailViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty VirtualizeModelProperty = DependencyProperty.Register("VirtualizeModel", typeof(bool), typeof(ThumbnailViewer),
            new PropertyMetadata(true));

        public static readonly DependencyProperty NoDataContentProperty = DependencyProperty.Register(
            "NoDataContent", typeof(object), typeof(ThumbnailViewer), new PropertyMetadata(null));

        /// <summary>
        /// ContentVisibility and NoDataContentVisibility are kept opposite by their callbacks:
        /// setting either one makes the other Collapsed when the new value is Visible, and Visible
        /// otherwise.
        /// </summary>
        public static readonly DependencyProperty ContentVisibilityProperty = DependencyProperty.Register(
            "ContentVisibility", typeof(Visibility), typeof(ThumbnailViewer), new PropertyMetadata(Visibility.Collapsed, OnContentVisibilityChanged));

        public static readonly DependencyProperty NoDataContentVisibilityProperty = DependencyProperty.Register(
            "NoDataContentVisibility", typeof(Visibility), typeof(ThumbnailViewer), new PropertyMetadata(Visibility.Visible, OnNoDataContentVisibilityChanged));

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius", typeof(CornerRadius), typeof(ThumbnailViewer), new PropertyMetadata(new CornerRadius(0)));

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation", typeof(Orientation), typeof(ThumbnailViewer),
            new PropertyMetadata(Orientation.Vertical, OnOrientationChanged));

        /// <summary>
        /// Holds the containers currently prepared for items so a CanUserSelect change can reach
        /// each one; PrepareContainerForItemOverride adds entries and ClearContainerForItemOverride
        /// removes them.
        /// </summary>
        private readonly List<ContentControl> _containerElements = new List<ContentControl>();

        public ThumbnailViewer()
        {
            DefaultStyleKey = typeof(ThumbnailViewer);
            // Picks up the default value (true) at construction, because the change callback does
            // not run for a default value.
            IsTabStop = CanUserSelect;
        }

        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer)GetValue(DocumentViewerProperty);
            set => SetValue(DocumentViewerProperty, value);
        }

        public bool CanUserSelect
        {
            get => (bool)GetValue(CanUserSelectProperty);
            set => SetValue(CanUserSelectProperty, value);
        }

        protected virtual void OnCanUserSelectChanged(bool oldValue, bool newValue)
        {
            foreach (var element in _containerElements)
            {
                element.IsTabStop = newValue;
            }

            IsTabStop = CanUserSelect;
        }

        private static void OnCanUserSelectChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((ThumbnailViewer)dependencyObject).OnCanUserSelectChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
        }

        public bool VirtualizeModel
        {
            get => (bool)GetValue(VirtualizeModelProperty);
            set => SetValue(VirtualizeModelProperty, value);
        }

        public object NoDataContent
        {
            get => GetValue(NoDataContentProperty);
            set => SetValue(NoDataContentProperty, value);
        }

        public Visibility ContentVisibility
        {
            get => (Visibility)GetValue(ContentVisibilityProperty);
            set => SetValue(ContentVisibilityProperty, value);
        }

        protected virtual void OnContentVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            // If newValue is Visible, NoDataContentVisibility turns Collapsed, and its own
            // callback then sets ContentVisibility to Visible again; that is no change, so the
            // exchange stops there.
            NoDataContentVisibility = newValue == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        private static void OnContentVisibilityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((ThumbnailViewer)dependencyObject).OnContentVisibilityChanged((Visibility)eventArgs.OldValue, (Visibility)eventArgs.NewValue);
        }

        public Visibility NoDataContentVisibility
        {
            get => (Visibility)GetValue(NoDataContentVisibilityProperty);
            set => SetValue(NoDataContentVisibilityProperty, value);
        }

        protected virtual void OnNoDataContentVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            ContentVisibility = newValue == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        private static void OnNoDataContentVisibilityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((ThumbnailViewer)dependencyObject).OnNoDataContentVisibilityChanged((Visibility)eventArgs.OldValue, (Visibility)eventArgs.NewValue);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        protected virtual void OnOrientationChanged(Orientation oldValue, Orientation newValue)
        {
            // Builds a fresh template on each change so the panel stacks its children along
            // newValue.
            var factory = new FrameworkElementFactory(typeof(CustomVirtualizingStackPanel));
            factory.SetValue(VirtualizingStackPanel.OrientationProperty, newValue);
            ItemsPanel = new ItemsPanelTemplate(factory);

            // Only the stacking direction scrolls: a vertical layout shows a vertical bar on
            // demand and disables horizontal scrolling, and a horizontal layout does the reverse.
            SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty,
                newValue == Orientation.Vertical ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto);
            SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, newValue == Orientation.Vertical ? ScrollBarVisibility.Auto : ScrollBarVisibility.Disabled);
        }

        private static void OnOrientationChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((ThumbnailViewer)dependencyObject).OnOrientationChanged((Orientation)eventArgs.OldValue, (Orientation)eventArgs.NewValue);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Makes the list its own focus scope, so the logical focus inside it is kept apart
            // from that of the enclosing window.
            FocusManager.SetIsFocusScope(this, true);
            // The Orientation callback never runs for the default value, so the panel and scroll
            // bars are applied here once the template exists, passing the current value as both
            // old and new.
            OnOrientationChanged(Orientation, Orientation);
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // Tracks the container and gives it the current tab-stop setting before the base class
            // prepares it.
            if (element != null)
            {
                _containerElements.Add((ContentControl)element);
                ((ContentControl)element).IsTabStop = CanUserSelect;
            }

            // With VirtualizeModel on, a model is asked for its thumbnail only while a container
            // shows it; ClearContainerForItemOverride makes the matching Virtualize call when that
            // container is cleared.
            if (item is IVirtualizedItem virtualizedItem && VirtualizeModel)
            {
                virtualizedItem.Realize(RequestedFields.Thumbnails);
            }
            base.PrepareContainerForItemOverride(element, item);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            _containerElements.Remove((ContentControl)element);
            if (item is IVirtualizedItem virtualizedItem && VirtualizeModel)
            {
                virtualizedItem.Virtualize(RequestedFields.Thumbnails);
            }
            base.ClearContainerForItemOverride(element, item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // DocumentViewer is copied to a container only when the container is created, so
            // containers made before the property is set or changed keep the earlier value.
            return new ThumbnailViewerItem { DocumentViewer = DocumentViewer };
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs eventArgs)
        {
            base.OnSelectionChanged(eventArgs);
            if (SelectedItem == null)
            {
                return;
            }

            // Any exception from ScrollIntoView is swallowed, so a failed scroll does not
            // interrupt the selection change that has already happened.
            try
            {
                ScrollIntoView(SelectedItem);
            }
            catch (Exception) { }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // An instance named ThumbnailView keeps the ListBox's own key handling and skips all
            // of the rerouting below.
            if (Name.Equals("ThumbnailView"))
            {
                base.OnKeyDown(e);
                return;
            }
            if (e.Key == Key.Up && Orientation == Orientation.Vertical || e.Key == Key.Left && Orientation == Orientation.Horizontal)
            {
                // At the first item the key is still marked handled, so the ListBox does not act
                // on it.
                if (SelectedIndex > 0)
                {
                    SelectedIndex--;
                    // Focusing the container runs ThumbnailViewerItem.OnGotKeyboardFocus for the
                    // newly selected item.
                    Keyboard.Focus(ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as ThumbnailViewerItem);
                }

                e.Handled = true;
            }
            else if ((e.Key == Key.Tab) && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                if (SelectedIndex > 0)
                {
                    // SelectionMode is forced to Single while the index steps back one and focus
                    // follows, then it is restored to its previous value.
                    var selectionModeBuffer = SelectionMode;
                    SelectionMode = SelectionMode.Single;
                    SelectedIndex--;
                    Keyboard.Focus(ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as ThumbnailViewerItem);
                    SelectionMode = selectionModeBuffer;

                    e.Handled = true;
                }
                else
                {
                    // At index 0, or with nothing selected (index -1), the key is left unhandled
                    // for the base class, so focus can move out of the list.
                    base.OnKeyDown(e);
                }
            }
            else
            {
                // Up/Down disabled for horizontal scrolling
                if (Orientation == Orientation.Horizontal && (e.Key == Key.Up || e.Key == Key.Down))
                {
                    e.Handled = true;
                    return;
                }

                // Down in a vertical layout, Right in a horizontal layout and all other keys get
                // the ListBox's default handling.
                base.OnKeyDown(e);
            }
        }
    }
}
