/*
 * Presents markers as list items and moves keyboard focus from marker to marker across the whole
 * document. Each generated item container gets one shared TwoWay binding. Its path, converter and
 * converter parameter come from PositionProperty, PositionConverter and
 * PositionConverterParameter, and it links the container's Rectangle to a property of the marker.
 * Tab and Shift+Tab step through this list. At either end they take the neighbouring marker from
 * the active document's marker list, find the page holding it in PageViewer and scroll it into
 * view. A timer then retries focusing that marker's container until the page and marker containers
 * exist.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Controls
{
    public class MarkerPresenter : ListBox
    {
        #region Constructor

        /// <summary>
        /// Must be set before Tab or Shift+Tab reaches an end of the list, where its ActiveDocument
        /// supplies the document-wide marker order.
        /// </summary>
        public static readonly DependencyProperty DocumentViewerProperty = DependencyProperty.Register(
            "DocumentViewer", typeof(DocumentViewer), typeof(MarkerPresenter), new PropertyMetadata(default(DocumentViewer)));

        /// <summary>
        /// Used to find the page holding the target marker and to scroll to it; when null, the
        /// cross-page step does nothing and the key is only consumed.
        /// </summary>
        public static readonly DependencyProperty PageViewerProperty =
            DependencyProperty.Register(
            "PageViewer", typeof(PageViewer), typeof(MarkerPresenter), new PropertyMetadata(default(PageViewer)));

        /// <summary>
        /// Defaults to RelativeRectangle, which the constructor reads as the initial binding path.
        /// </summary>
        public static readonly DependencyProperty PositionPropertyProperty = DependencyProperty.Register(
             "PositionProperty", typeof(string), typeof(MarkerPresenter), new PropertyMetadata("RelativeRectangle", OnPositionPropertyChanged));

        public static readonly DependencyProperty PositionConverterProperty = DependencyProperty.Register(
            "PositionConverter", typeof(IValueConverter), typeof(MarkerPresenter), new PropertyMetadata(default(IValueConverter), OnPositionConverterChanged));

        public static readonly DependencyProperty PositionConverterParameterProperty = DependencyProperty.Register(
            "PositionConverterParameter", typeof(object), typeof(MarkerPresenter), new PropertyMetadata(default(object), OnPositionConverterParameterChanged));

        /// <summary>
        /// One Binding object shared by every item container; the three change handlers below replace
        /// it with a copy carrying the new path, converter or parameter.
        /// </summary>
        private Binding _positionBinding;
        /// <summary>
        /// Retry interval and limit for focusing a marker after scrolling: 50 attempts of 250 ms
        /// each give up after about 12.5 seconds.
        /// </summary>
        private const int SetFocusToMarkerWaitInMillisecondsBetweenRetries = 250;
        private const int SetFocusToFirstMarkerMaximalRetries = 50;
        public MarkerPresenter()
        {
            this.DefaultStyleKey = typeof(MarkerPresenter);
            // The binding has no Source, so each container resolves the path against its own
            // DataContext, which the focus code below expects to be the marker. TwoWay lets values
            // written to the container's Rectangle flow back to the marker.
            this._positionBinding = new Binding(this.PositionProperty)
            {
                Mode = BindingMode.TwoWay
            };
        }

        #endregion

        #region properties

        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer) this.GetValue(DocumentViewerProperty);
            set => this.SetValue(DocumentViewerProperty, value);
        }

        public PageViewer PageViewer
        {
            get => (PageViewer) this.GetValue(PageViewerProperty);
            set => this.SetValue(PageViewerProperty, value);
        }

        public string PositionProperty
        {
            get => (string) this.GetValue(PositionPropertyProperty);
            set => this.SetValue(PositionPropertyProperty, value);
        }

        public IValueConverter PositionConverter
        {
            get => (IValueConverter) this.GetValue(PositionConverterProperty);
            set => this.SetValue(PositionConverterProperty, value);
        }

        public object PositionConverterParameter
        {
            get => this.GetValue(PositionConverterParameterProperty);
            set => this.SetValue(PositionConverterParameterProperty, value);
        }

        #endregion

        #region methods

        private static void OnPositionPropertyChanged(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var owner = (MarkerPresenter) dependencyObject;

            owner.OnPositionPropertyChanged(
                (string?) eventArgs.OldValue, (string?) eventArgs.NewValue);
        }

        protected virtual void OnPositionPropertyChanged(string? oldValue, string? newValue)
        {
            // A null path is ignored, so the binding keeps its previous path instead of losing it.
            if (newValue == null)
            {
                return;
            }

            this.ReplacePositionBinding(binding => binding.Path = new PropertyPath(newValue));
        }

        private void ReplacePositionBinding(Action<Binding> change)
        {
            var binding = new Binding
            {
                Path = this._positionBinding.Path,
                Mode = this._positionBinding.Mode,
                Converter = this._positionBinding.Converter,
                ConverterParameter = this._positionBinding.ConverterParameter
            };
            change(binding);
            this._positionBinding = binding;

            foreach (var container in this._itemContainerDictionary.Values)
            {
                container.SetBinding(MarkerPresenterItem.RectangleProperty, binding);
            }
        }

        private static void OnPositionConverterChanged(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var owner = (MarkerPresenter) dependencyObject;

            owner.OnPositionConverterChanged(
                (IValueConverter?) eventArgs.OldValue, (IValueConverter?) eventArgs.NewValue);
        }

        protected virtual void OnPositionConverterChanged(IValueConverter? oldValue, IValueConverter? newValue)
        {
            // Null is ignored and keeps the previous converter, so a converter can be replaced but
            // not removed.
            if (newValue == null)
            {
                return;
            }

            this.ReplacePositionBinding(binding => binding.Converter = newValue);
        }

        private static void OnPositionConverterParameterChanged(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var owner = (MarkerPresenter) dependencyObject;

            owner.OnPositionConverterParameterChanged(eventArgs.OldValue, eventArgs.NewValue);
        }

        protected virtual void OnPositionConverterParameterChanged(object? oldValue, object? newValue)
        {
            // Null is ignored and keeps the previous parameter, as with the converter.
            if (newValue == null)
            {
                return;
            }

            this.ReplacePositionBinding(binding => binding.ConverterParameter = newValue);
        }

        #region ItemContainerGenerator

        /// <summary>
        /// Maps each item to its prepared container; entries are added when a container is prepared
        /// and removed when it is cleared. Dictionary.Add throws if the same item is prepared twice
        /// without being cleared in between.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<object, MarkerPresenterItem> _itemContainerDictionary =
            new System.Collections.Generic.Dictionary<object, MarkerPresenterItem>();

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MarkerPresenterItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            if (!(element is MarkerPresenterItem container))
            {
                return;
            }

            // Attaches the shared binding, so the container's Rectangle follows the marker
            // property named by PositionProperty.
            container.SetBinding(MarkerPresenterItem.RectangleProperty, this._positionBinding);

            this._itemContainerDictionary.Add(item, container);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);

            if (!(element is MarkerPresenterItem container))
            {
                return;
            }

            // Removes the binding, so a reused container no longer tracks the old item.
            container.ClearValue(MarkerPresenterItem.RectangleProperty);

            this._itemContainerDictionary.Remove(item);
        }

        #endregion

        #region OnKeyDown

        /// <summary>
        /// Takes over only Tab and Shift+Tab. Inside the list a key moves the selection by one and
        /// focuses that container. At an end it crosses to the neighbouring marker of the whole
        /// document, and it falls back to default tab navigation only at the document's first or
        /// last marker.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // jump to last marker in Document on SHIFT and TAB when there is no other marker presenter item before selected one. 
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // SelectedIndex 0 (first item) or -1 (nothing selected) falls through to the
                // cross-page step.
                if (this.SelectedIndex > 0)
                {
                    this.SelectedIndex--;
                    // ContainerFromIndex can return null for an item whose container has not been
                    // generated.
                    var container = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as MarkerPresenterItem;
                    Keyboard.Focus(container);
                    e.Handled = true;
                }
                else
                {
                    // The document-wide list. If Markers is not an IList<IMarker> or nothing is
                    // selected, the key is still consumed at the end of this branch and focus
                    // stays put.
                    var markers = this.DocumentViewer.ActiveDocument?.Markers as System.Collections.Generic.IList<IMarker>;
                    if (markers is not null && this.SelectedItem is not null)
                    {
                        var currentIndex = markers.IndexOf(this.SelectedItem);
                        // The selected marker is the document's first, so the ListBox's default
                        // handling runs and the method returns before marking the event handled,
                        // letting focus leave the markers.
                        if (currentIndex == 0)
                        {
                            base.OnKeyDown(e);
                            return;
                        }

                        // Example: with document markers A, B, C and B selected, currentIndex 1
                        // becomes 0 and A is the target.
                        var selectedMarker = markers[--currentIndex];
                        // Takes the first page item whose Markers contains the target.
                        var page = this.PageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.Markers.Contains(selectedMarker));
                        if (page is not null)
                        {
                            // Scrolling only starts the layout; the target page and marker
                            // containers may not exist yet, hence the timer below.
                            this.PageViewer.ScrollMarkerIntoView(page, selectedMarker);

                            int counter = 0;
                            var delayedKeyboardFocusDispatcherTimer = new DispatcherTimer()
                            {
                                Interval = TimeSpan.FromMilliseconds(SetFocusToMarkerWaitInMillisecondsBetweenRetries)
                            };
                            // Declared before assignment so the lambda can refer to itself and
                            // unsubscribe when it stops.
                            EventHandler? timerCallback = null;
                            timerCallback = (object sender, EventArgs args) =>
                            {
                                // Each tick counts as one attempt, whether or not the page
                                // container was found.
                                counter++;

                                var pageContainer = this.PageViewer.GetVisualDescendents<PageViewerItem>().FirstOrDefault(x => x.DataContext == page);
                                if (pageContainer != null)
                                {
                                    // Takes the last container bound to the target marker, where
                                    // the Tab branch takes the first.
                                    var container = pageContainer.GetVisualDescendents<MarkerPresenterItem>().LastOrDefault(x => x.DataContext == selectedMarker);
                                    if (container != null)
                                    {
                                        Keyboard.Focus(container);
                                    }

                                    // Stops once the container holds keyboard focus or after the
                                    // 50th attempt; a found container that does not take focus is
                                    // tried again on later ticks.
                                    if (Keyboard.FocusedElement != null && Keyboard.FocusedElement.Equals(container) ||
                                        counter >= SetFocusToFirstMarkerMaximalRetries)
                                    {
                                        delayedKeyboardFocusDispatcherTimer.Stop();
                                        delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                                    }
                                }
                                else
                                {
                                    // Without a page container, only the attempt limit stops the
                                    // timer.
                                    if (counter >= SetFocusToFirstMarkerMaximalRetries)
                                    {
                                        delayedKeyboardFocusDispatcherTimer.Stop();
                                        delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                                    }
                                }
                            };
                            delayedKeyboardFocusDispatcherTimer.Tick += timerCallback;
                            delayedKeyboardFocusDispatcherTimer.Start();
                        }
                    }
                }
                // Reached for every Shift+Tab except at the document's first marker, so the key
                // never moves focus out of the markers otherwise.
                e.Handled = true;
            }
            // jump to first marker in Document on TAB when there is no other marker presenter item after selected one. 
            else if (e.Key == Key.Tab)
            {
                // True for the last item, and also for an empty list, where -1 equals Count - 1;
                // then SelectedItem is null and the key is only consumed.
                if (this.SelectedIndex == this.Items.Count - 1)
                {
                    var markers = this.DocumentViewer.ActiveDocument?.Markers as System.Collections.Generic.IList<IMarker>;
                    if (markers is not null && this.SelectedItem is not null)
                    {
                        var currentIndex = markers.IndexOf(this.SelectedItem);
                        // The target would lie past the document's last marker, so default
                        // handling moves focus onward and the event is not marked handled.
                        if (currentIndex + 1 >= markers.Count)
                        {
                            base.OnKeyDown(e);
                            return;
                        }

                        // Example: with markers A, B, C and B selected, currentIndex becomes 2 and
                        // C is the target.
                        var selectedMarker = markers[++currentIndex];
                        var page = this.PageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.Markers.Contains(selectedMarker));
                        if (page is not null)
                        {
                            this.PageViewer.ScrollMarkerIntoView(page, selectedMarker);

                            int counter = 0;
                            var delayedKeyboardFocusDispatcherTimer = new DispatcherTimer()
                            {
                                Interval = TimeSpan.FromMilliseconds(SetFocusToMarkerWaitInMillisecondsBetweenRetries)
                            };
                            EventHandler? timerCallback = null;
                            timerCallback = (object sender, EventArgs args) =>
                            {
                                counter++;

                                var pageContainer = this.PageViewer.GetVisualDescendents<PageViewerItem>().FirstOrDefault(x => x.DataContext == page);
                                if (pageContainer != null)
                                {
                                    // Focuses the first container bound to the target marker; the
                                    // retry and stop rules match the Shift+Tab path.
                                    var container = pageContainer.GetVisualDescendents<MarkerPresenterItem>().FirstOrDefault(x => x.DataContext == selectedMarker);
                                    if (container != null)
                                    {
                                        Keyboard.Focus(container);
                                    }

                                    if (Keyboard.FocusedElement != null && Keyboard.FocusedElement.Equals(container) ||
                                        counter >= SetFocusToFirstMarkerMaximalRetries)
                                    {
                                        delayedKeyboardFocusDispatcherTimer.Stop();
                                        delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                                    }
                                }
                                else
                                {
                                    if (counter >= SetFocusToFirstMarkerMaximalRetries)
                                    {
                                        delayedKeyboardFocusDispatcherTimer.Stop();
                                        delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                                    }
                                }
                            };
                            delayedKeyboardFocusDispatcherTimer.Tick += timerCallback;
                            delayedKeyboardFocusDispatcherTimer.Start();
                        }
                    }
                    // Consumed even when no target page or marker was found.
                    e.Handled = true;
                }
                else
                {
                    // switch to next item inside this marker presenter
                    this.SelectedIndex++;
                    // The increment above turns -1 (nothing selected) into 0, so the first item
                    // gets focus.
                    var container = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as MarkerPresenterItem;
                    Keyboard.Focus(container);
                    e.Handled = true;
                }
            }
            else
            {
                // Keys other than Tab keep the ListBox's normal handling, such as arrow-key
                // selection.
                base.OnKeyDown(e);
            }
        }

        #endregion

        #endregion
    }
}
