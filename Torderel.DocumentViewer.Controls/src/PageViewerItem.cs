/*
 * A WPF tile control that shows one page, turns its template root in quarter turns through a
 * lazily created layout transform, and moves between visual states on hover, selection and enabled
 * state. A click with either mouse button sets IsSelected, and its change callback refreshes the
 * visual state and then raises Selected or Unselected. Rotation has no effect until
 * OnApplyTemplate has run. That method finds the TransformRoot part, hooks the template's
 * SelectionBehavior so its completion is raised again from this item, and then applies the current
 * angle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Utils.Css;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// A single item of the virtualized tile list.
    /// </summary>
    public class PageViewerItem : ContentControl
    {
        /// <summary>
        /// Occurs when the <see cref="IsSelected"/> property is true.
        /// </summary>
        public event EventHandler Selected;

        /// <summary>
        /// Occurs when the <see cref="IsSelected"/> property is false.
        /// </summary>
        public event EventHandler Unselected;

        /// <summary>
        /// Occures after selection draging is completed
        /// </summary>
        public event EventHandler<SelectionCompletedEventArgs> SelectionCompleted;

        /// <summary>
        /// Identifies the <see cref="IsInImageSelectionMode"/> dependency property.
        /// </summary>
        /// <value>
        /// Identifies the IsInImageSelectionMode dependency property.
        /// </value>
        public static readonly DependencyProperty IsInImageSelectionModeProperty =
            DependencyProperty.Register("IsInImageSelectionMode", typeof(bool), typeof(PageViewerItem),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsSelecting"/> dependency property.
        /// </summary>
        /// <value>            
        /// Identifies the IsSelecting dependency property.
        /// </value>
        public static readonly DependencyProperty IsSelectingProperty =
            DependencyProperty.Register("IsSelecting", typeof(bool), typeof(PageViewerItem),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="RotationAngle"/> dependency property.
        /// </summary>
        /// <value>
        /// Identifies the RotationAngle dependency property.
        /// </value>
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.Register("RotationAngle", typeof(int), typeof(PageViewerItem),
                new PropertyMetadata(0, OnRotationAngleChanged));

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        /// <value>
        /// Identifies the IsSelected dependency property.
        /// </value>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(PageViewerItem),
                new PropertyMetadata(false, OnIsSelectedChanged));

        /// <summary>
        /// Template part named TransformRoot. It stays null until a template that supplies it is
        /// applied, and rotation changes are ignored while it is null.
        /// </summary>
        private FrameworkElement _rootElement;
        private RotateTransform _rotateTransform;

        /// <summary>
        /// Creates the transform on first access and sets it as the root's LayoutTransform, so
        /// layout measures the rotated size; a 90 degree turn swaps width and height. Returns null
        /// while there is no root element.
        /// </summary>
        private RotateTransform RotateTransform
        {
            get
            {
                if (_rotateTransform == null && _rootElement != null)
                {
                    _rotateTransform = new RotateTransform();
                    _rootElement.LayoutTransform = _rotateTransform;
                }
                return _rotateTransform;
            }
        }

        /// <summary>
        /// Gets / Sets whether the page viewer is in image selection mode.
        /// </summary>
        public bool IsInImageSelectionMode
        {
            get => (bool)GetValue(IsInImageSelectionModeProperty);
            set => SetValue(IsInImageSelectionModeProperty, value);
        }

        /// <summary>
        /// Gets / Sets whether a selection is currently being made.
        /// </summary>
        public bool IsSelecting
        {
            get => (bool)GetValue(IsSelectingProperty);
            set => SetValue(IsSelectingProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageViewerItem"/> class.
        /// </summary>
        public PageViewerItem()
        {
            // Makes WPF look up the theme style keyed by this type, which supplies the template
            // and its named parts.
            DefaultStyleKey = typeof(PageViewerItem);

            // Hover changes only refresh the visual states and change no properties.
            MouseEnter += (d, e) => { UpdateVisualState(); };
            MouseLeave += (d, e) => { UpdateVisualState(); };
            IsEnabledChanged += (d, e) => { UpdateVisualState(); };
            // Both buttons only ever set true, and nothing in this class sets IsSelected back to
            // false. Clicking an item that is already selected changes nothing, so no change
            // callback runs and no Selected event is raised.
            MouseRightButtonDown += (d, e) => { IsSelected = true; };
            MouseLeftButtonDown += (d, e) => { IsSelected = true; };
        }

        /// <summary>
        /// A rotation angle which is applied as 0, 90, 180 or 270 degress.
        /// </summary>
        public int RotationAngle
        {
            get => (int)GetValue(RotationAngleProperty);
            set => SetValue(RotationAngleProperty, value);
        }

        /// <summary>
        /// RotationAngle value changed on this instance.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnRotationAngleChanged(int oldValue, int newValue)
        {
            // If the template is not applied yet, the change is dropped here and OnApplyTemplate
            // applies it later. The old and new arguments are unused because the angle is read
            // from the property.
            if (_rootElement != null)
            {
                // Integer division drops any part of a quarter turn, and % 4 wraps whole turns.
                // For example, 100 gives 1, then 1, then 90; 450 gives 5, then 1, then 90. A
                // negative value such as -90 gives -1 % 4 = -1 and stays -90.
                var rotationAngle = RotationAngle / 90 % 4 * 90;
                RotateTransform.Angle = rotationAngle;
            }
        }

        private static void OnRotationAngleChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            ((PageViewerItem)dependencyObject).OnRotationAngleChanged((int)eventArgs.OldValue, (int)eventArgs.NewValue);
        }

        /// <summary>
        /// Gets or sets whether the item is selected.
        /// </summary>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// IsSelected value changed on this instance.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnIsSelectedChanged(bool oldValue, bool newValue)
        {
            // The visual state is updated before Selected or Unselected is raised.
            UpdateVisualState();
            if (newValue)
                Selected?.Invoke(this, new EventArgs());
            else
                Unselected?.Invoke(this, new EventArgs());
        }

        private static void OnIsSelectedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            ((PageViewerItem)dependencyObject).OnIsSelectedChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
        }

        private void UpdateVisualState()
        {
            // Disabled takes precedence, and the return skips both the hover and the selection
            // groups.
            if (!IsEnabled)
            {
                VisualStateManager.GoToState(this, "Disabled", true);
                return;
            }

            // Two separate state groups are set on every call: a hover group (MouseOver or Normal)
            // and a selection group (Selected or Unselected).
            if (IsMouseOver)
                VisualStateManager.GoToState(this, "MouseOver", true);
            else
                VisualStateManager.GoToState(this, "Normal", true);

            if (IsSelected)
                VisualStateManager.GoToState(this, "Selected", true);
            else
                VisualStateManager.GoToState(this, "Unselected", true);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Detaches the transform from the previous root and drops the cached instance, so the
            // RotateTransform getter builds a new one on the new root.
            _rotateTransform = null;

            if (_rootElement != null)
                _rootElement.LayoutTransform = null;

            _rootElement = GetTemplateChild("TransformRoot") as FrameworkElement;

            // The part is cast directly to SelectionBehavior. The handler raises
            // SelectionCompleted again with this item as sender and passes the behavior's
            // arguments through unchanged.
            var selectionBehavior = GetTemplateChild("SelectionBehavior");
            if (GetTemplateChild("SelectionBehavior") != null)
            {
                ((SelectionBehavior)selectionBehavior).SelectionCompleted += (sender, args) =>
                {
                    if (SelectionCompleted != null) SelectionCompleted.Invoke(this, args);
                };
            }

            // Passing the current angle as both old and new values replays the rotation logic
            // against the root just found.
            OnRotationAngleChanged(RotationAngle, RotationAngle);

            base.OnApplyTemplate();
        }
    }
}
