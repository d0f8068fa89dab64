/*
 * Hosts the full-text markers of one page as a list box and turns mouse input into marker
 * selection. A left press creates a selection adorner, captures the mouse and starts listening for
 * moves and the release. Each move redraws the box and asks the page's
 * FullTextMarkerSelectionManager, reached through the DataContext as PageBase, to select between
 * the press point and the current point. The release removes the adorner and the extra handlers
 * again, while a double-click selects at a single point. Each generated item container gets its
 * Rectangle bound through one shared Binding whose path, converter and parameter follow the
 * Position* properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;
using Torderel.DocumentViewer.Model;

namespace Torderel.DocumentViewer.Controls
{
    public class FullTextMarkerPresenter : ListBox
    {
        /// <summary>
        /// One Binding object shared by every item container; its path starts as the
        /// PositionProperty default. WPF refuses changes to a Binding once a container has used it,
        /// so the Position* callbacks replace it with a copy carrying the new value.
        /// </summary>
        private Binding _positionBinding;
        /// <summary>
        /// Adorner drawing the drag box; it exists only between a press and its release and is null
        /// otherwise.
        /// </summary>
        private FullTextMarkerSelectionAdorner _selectionRectangleAdorner;
        /// <summary>
        /// Press point in this control's coordinates, the fixed corner of the drawn box.
        /// </summary>
        private Point _startDrag;
        /// <summary>
        /// Press point converted through the adorner's GetRelativeRect (bottom-right corner of the
        /// result); it is passed as the start of every drag selection.
        /// </summary>
        private Point _startDragRelative;
        /// <summary>
        /// Latest point in the same relative form; set on press and on each move, and read by the
        /// double-click handler.
        /// </summary>
        private Point _mousePointRelative;

        public FullTextMarkerPresenter()
        {
            DefaultStyleKey = typeof(FullTextMarkerPresenter);
            // The path comes from PositionProperty's current value, the registered default
            // "RelativeRectangle", because a default value never raises the change callback.
            // TwoWay means a change to a container's Rectangle is written back to the bound
            // property of the item.
            _positionBinding = new Binding(PositionProperty)
            {
                Mode = BindingMode.TwoWay
            };
            PreviewMouseLeftButtonDown += FullTextMarkerPresenter_PreviewMouseDown;
            // This handler fires on visibility changes: when the control becomes hidden, the
            // page's selection is cleared.
            IsVisibleChanged += FullTextMarkerPresenter_IsEnabledChanged;
            PreviewMouseDoubleClick += FullTextMarkerPresenter_PreviewMouseDoubleClick;
        }

        private void FullTextMarkerPresenter_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool, so Equals(false) matches only the change to hidden.
            if (e.NewValue.Equals(false))
            {
                DeselectAllFullTextMarkers();
            }
        }

        #region -- Property on DependencyProperty --
        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer) GetValue(DocumentViewerProperty);
            set => SetValue(DocumentViewerProperty, value);
        }

        public static readonly DependencyProperty DocumentViewerProperty =
            DependencyProperty.Register("DocumentViewer", typeof(DocumentViewer), typeof(FullTextMarkerPresenter), new PropertyMetadata(null));


        public PageViewer PageViewer
        {
            get => (PageViewer) GetValue(PageViewerProperty);
            set => SetValue(PageViewerProperty, value);
        }

        public static readonly DependencyProperty PageViewerProperty =
            DependencyProperty.Register("PageViewer", typeof(PageViewer), typeof(FullTextMarkerPresenter), new PropertyMetadata(null));

        /// <summary>
        /// Path to a binding of an MarkerBase-object's property of
        /// type System.Windows.Rectangle.
        /// </summary>
        public string PositionProperty
        {
            get => (string)GetValue(PositionPropertyProperty);
            set => SetValue(PositionPropertyProperty, value);
        }

        /// <summary>
        /// Identifies the PositionProperty dependency property
        /// </summary>
        public static readonly DependencyProperty PositionPropertyProperty =
            DependencyProperty.Register("PositionProperty", typeof(string), typeof(FullTextMarkerPresenter), new PropertyMetadata("RelativeRectangle", OnPositionPropertyChanged));


        private static void OnPositionPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((FullTextMarkerPresenter)dependencyObject).OnPositionPropertyChanged((string)eventArgs.OldValue, (string)eventArgs.NewValue);
        }


        /// <summary>
        /// Called when the PositionProperty dependency property has changed.
        /// </summary>
        protected virtual void OnPositionPropertyChanged(string oldValue, string newValue)
        {
            // A null path is ignored, so the previous path stays in effect.
            if (newValue == null)
            {
                return;
            }

            ReplacePositionBinding(binding => binding.Path = new PropertyPath(newValue));
        }

        private void ReplacePositionBinding(Action<Binding> change)
        {
            var binding = new Binding
            {
                Path = _positionBinding.Path,
                Mode = _positionBinding.Mode,
                Converter = _positionBinding.Converter,
                ConverterParameter = _positionBinding.ConverterParameter
            };
            change(binding);
            _positionBinding = binding;

            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is FullTextMarkerPresenterItem container)
                {
                    container.SetBinding(FullTextMarkerPresenterItem.RectangleProperty, binding);
                }
            }
        }

        /// <summary>
        /// Converter for position of each SelectionMarker which is used
        /// by SelectionMarkerPresenter.
        /// </summary>
        public IValueConverter PositionConverter
        {
            get => (IValueConverter) GetValue(PositionConverterProperty);
            set => SetValue(PositionConverterProperty, value);
        }


        /// <summary>
        /// Identifies the PositionConverter dependency property
        /// </summary>
        public static readonly DependencyProperty PositionConverterProperty =
            DependencyProperty.Register("PositionConverter", typeof(IValueConverter), typeof(FullTextMarkerPresenter), new PropertyMetadata(null, OnPositionConverterChanged));

        private static void OnPositionConverterChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((FullTextMarkerPresenter)dependencyObject).OnPositionConverterChanged((IValueConverter)eventArgs.OldValue, (IValueConverter)eventArgs.NewValue);
        }

        /// <summary>
        /// Called when the PositionConverter dependency property has changed.
        /// </summary>
        protected virtual void OnPositionConverterChanged(IValueConverter oldValue, IValueConverter newValue)
        {
            // A null converter is ignored; the previous converter stays on the binding.
            if (newValue == null)
            {
                return;
            }

            ReplacePositionBinding(binding => binding.Converter = newValue);
        }

        /// <summary>
        /// Converter parameter used when converting the location
        /// of a SelectionMarker.
        /// </summary>
        public object PositionConverterParameter
        {
            get => GetValue(PositionConverterParameterProperty);
            set => SetValue(PositionConverterParameterProperty, value);
        }

        /// <summary>
        /// Identifies the PositionConverterParameter dependency property
        /// </summary>
        public static readonly DependencyProperty PositionConverterParameterProperty =
            DependencyProperty.Register("PositionConverterParameter", typeof(object), typeof(FullTextMarkerPresenter), new PropertyMetadata(null, OnPositionConverterParameterChanged));


        private static void OnPositionConverterParameterChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            ((FullTextMarkerPresenter)dependencyObject).OnPositionConverterParameterChanged(eventArgs.OldValue, eventArgs.NewValue);
        }


        /// <summary>
        /// Called when the PositionConverterParameterProperty dependency property has changed.
        /// </summary>
        protected virtual void OnPositionConverterParameterChanged(object oldValue, object newValue)
        {
            // A null parameter is ignored, so once a parameter is set it can't be cleared back to
            // null through this property.
            if (newValue == null)
            {
                return;
            }

            ReplacePositionBinding(binding => binding.ConverterParameter = newValue);
        }

        #endregion

        #region -- Event handler for mouse clicking --
        /// <summary>
        /// Handles the second press of a double-click by selecting at one point, using the relative
        /// point last stored by the press and move handlers; nothing is selected when the
        /// DataContext is not a PageBase. Marking the event handled and taking focus keeps the
        /// click from reaching elements beneath.
        /// </summary>
        private void FullTextMarkerPresenter_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as PageBase)?.FullTextMarkerSelectionManager.Select(_mousePointRelative);
            e.Handled = true;
            Focus();
        }
        #endregion

        #region -- EventHandler for Select Marker --

        private void FullTextMarkerPresenter_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            //You don't want the click inside a selection rectangle to propagate to the FullTextMarkerPresenter beneath it.
            //e.g. if the markers are hidden there is a selection rectangle and if you click inside it another one starts

            e.Handled = true;
            Focus();

            // Ends any drag whose release never arrived, removing its adorner and handlers.
            FullTextMarkerPresenter_PreviewMouseUp(sender, e);

            // Move and release handlers are attached only for the length of a drag; the release
            // handler detaches both.
            PreviewMouseMove += FullTextMarkerPresenter_PreviewMouseMove;
            PreviewMouseLeftButtonUp += FullTextMarkerPresenter_PreviewMouseUp;

            _selectionRectangleAdorner = new FullTextMarkerSelectionAdorner(this)
            {
                IsClipEnabled = true
            };

            var layer = AdornerLayer.GetAdornerLayer(this);

            // When no adorner layer exists above the control the box is not drawn, but the points
            // are still computed through the adorner.
            layer?.Add(_selectionRectangleAdorner);

            // _startDrag anchors the drawn box in control coordinates and _startDragRelative
            // anchors the selection; copying it into _mousePointRelative means a double-click that
            // follows without movement uses this press point.
            _startDrag = Mouse.GetPosition(this);
            _startDragRelative = _selectionRectangleAdorner.GetRelativeRect(_startDrag).BottomRight;
            _mousePointRelative = _startDragRelative;

            // Draws the zero-size box at the press point before any move arrives.
            _selectionRectangleAdorner.Update(BuildRect(_startDrag));
            // Tells the viewer which page was pressed; null is passed when the DataContext isn't a
            // PageBase.
            this.DocumentViewer.ClickedPage(this.DataContext as PageBase);

            // Capture keeps move and release events coming to this control after the pointer
            // leaves it, so a drag that ends outside the page still finishes here.
            if (!IsMouseCaptured)
            {   
                CaptureMouse();
            }
        }

        private void FullTextMarkerPresenter_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Without capture no drag is in progress, so moves are ignored.
            if (!IsMouseCaptured)
            {
                return;
            }
            var currentMouseLocation = e.GetPosition(this);
            // The drawn box uses raw control coordinates while the selection uses the relative
            // form, so both are refreshed on every move.
            _mousePointRelative = _selectionRectangleAdorner.GetRelativeRect(currentMouseLocation).BottomRight;
            _selectionRectangleAdorner.Update(BuildRect(currentMouseLocation));
            if ((this.DataContext as PageBase)?.FullTextMarkerSelectionManager is { } fullTextMarkerSelectionManager)
            {
                // Removing before adding keeps exactly one subscription even though this runs on
                // every move.
                fullTextMarkerSelectionManager.SetFocusMarkerEvent -= FullTextMarkerSelectionManagerOnSetFocusMarkerEvent;
                fullTextMarkerSelectionManager.SetFocusMarkerEvent += FullTextMarkerSelectionManagerOnSetFocusMarkerEvent;

                // Each move passes the whole span from the press point to the current point, not
                // just the distance since the last move.
                fullTextMarkerSelectionManager.Select(_startDragRelative, _mousePointRelative, false);
            }
        }

        /// <summary>
        /// Called by the selection manager with a marker; it brings the marker into view through
        /// the DocumentViewer unless text-marker add mode is on, and ignores null markers.
        /// </summary>
        private void FullTextMarkerSelectionManagerOnSetFocusMarkerEvent(Contracts.Interfaces.IMarker marker)
        {
            if (marker != null && !DocumentViewer.IsTextmarkerAddModeEnabled)
            {
                DocumentViewer.SetFullTextMarkerToVisibleArea(marker);
            }
        }

        /// <summary>
        /// Clears through the page's selection manager and does nothing when the DataContext is not
        /// a PageBase.
        /// </summary>
        private void DeselectAllFullTextMarkers()
        {
            (this.DataContext as PageBase)?.FullTextMarkerSelectionManager.ClearSelection(true);
        }

        /// <summary>
        /// Ends a drag. Each step is guarded, so a release without a matching press only detaches
        /// the handlers.
        /// </summary>
        private void FullTextMarkerPresenter_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }

            if (_selectionRectangleAdorner != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(this);
                layer?.Remove(_selectionRectangleAdorner);
                _selectionRectangleAdorner = null;
                // Only _startDrag is reset to (0,0); the relative points are kept, so a later
                // double-click still reads the last drag end.
                _startDrag = new Point();
            }

            // Detaching here means the next press re-attaches exactly one handler of each kind.
            PreviewMouseMove -= FullTextMarkerPresenter_PreviewMouseMove;
            PreviewMouseLeftButtonUp -= FullTextMarkerPresenter_PreviewMouseUp;
        }

        /// <summary>
        /// Rect(Point, Point) orders the corners itself, so dragging up or left works: start
        /// (50,40) and current (10,90) give X 10, Y 40, width 40, height 50.
        /// </summary>
        private Rect BuildRect(Point currentMouseLocation)
        {
            return new Rect(_startDrag, currentMouseLocation);
        }
        #endregion

        #region -- Overrides --

        /// <summary>
        /// Creates or identifies the element that is used to display
        /// the given item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Items get this container type so PrepareContainerForItemOverride can bind its
            // RectangleProperty.
            return new FullTextMarkerPresenterItem();
        }

        /// <summary>
        /// Prepares the specified element to display the specified item.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            if (element is FullTextMarkerPresenterItem itemNoteThumb)
            {
                // Each container's DataContext is its marker item, so the shared binding reads the
                // item's property named by PositionProperty, for example RelativeRectangle,
                // through PositionConverter and its parameter.
                itemNoteThumb.SetBinding(FullTextMarkerPresenterItem.RectangleProperty, _positionBinding);
            }
        }

        /// <summary>
        /// Undoes the effects of the PrepareContainerForItemOverride method.
        /// </summary>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);

            if (element is FullTextMarkerPresenterItem itemNoteThumb)
            {
                // Removing the binding keeps a reused container from holding the previous item's
                // rectangle.
                itemNoteThumb.ClearValue(FullTextMarkerPresenterItem.RectangleProperty);
            }       
        }
        #endregion
    }
}
