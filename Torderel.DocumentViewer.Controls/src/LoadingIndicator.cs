/*
 * Shows an overlay whose visual states and inner rotation follow two properties. Setting IsActive
 * moves the control between the Visible/Hidden and Loading/Idle state groups and re-applies the
 * rotation. Setting RotationAngle rotates the template's innerBorder in quarter turns. The border
 * is looked up in OnApplyTemplate, so rotation has no effect before a template is applied.
 * LoadingContent, LoadingContentTemplate and OverlayBrush are plain dependency properties with no
 * change logic here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls
{
    [TemplateVisualState(Name = "Hidden", GroupName = "VisibilityStates")]
    [TemplateVisualState(Name = "Visible", GroupName = "VisibilityStates")]

    [TemplateVisualState(Name = "Idle", GroupName = "LoadingStates")]
    [TemplateVisualState(Name = "Loading", GroupName = "LoadingStates")]
    public class LoadingIndicator : ContentControl
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive", typeof(Boolean), typeof(LoadingIndicator), new PropertyMetadata(false, OnIsActiveChanged));

        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register(
            "RotationAngle", typeof(Int32), typeof(LoadingIndicator), new PropertyMetadata(0, OnRotationAngleChanged));

        public static readonly DependencyProperty LoadingContentProperty = DependencyProperty.Register(
            "LoadingContent", typeof(Object), typeof(LoadingIndicator), new PropertyMetadata(null));

        public static readonly DependencyProperty LoadingContentTemplateProperty =
            DependencyProperty.Register(
                "LoadingContentTemplate", typeof(DataTemplate), typeof(LoadingIndicator), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to the white brush shared by every instance.
        /// </summary>
        public static readonly DependencyProperty OverlayBrushProperty =
            DependencyProperty.Register(
                "OverlayBrush", typeof(Brush), typeof(LoadingIndicator), new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Template part named innerBorder; it stays null when the template lacks it or it is not a
        /// Border, and the rotation logic then does nothing.
        /// </summary>
        private Border _loadingContent;

        public LoadingIndicator()
        {
            DefaultStyleKey = typeof(LoadingIndicator);
        }

        public Boolean IsActive
        {
            get { return (Boolean) GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private static void OnIsActiveChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var owner = (LoadingIndicator) dependencyObject;

            owner.OnIsActiveChanged((Boolean) eventArgs.OldValue, (Boolean) eventArgs.NewValue);
        }

        protected virtual void OnIsActiveChanged(Boolean oldValue, Boolean newValue)
        {
            VisualStateManager.GoToState(this, newValue ? "Visible" : "Hidden", true);
            VisualStateManager.GoToState(this, newValue ? "Loading" : "Idle", true);

            // Re-applies the current angle with oldValue 0, so turning the indicator on or off
            // flips the rotation direction chosen below.
            OnRotationAngleChanged(0, RotationAngle);
        }

        public Int32 RotationAngle
        {
            get { return (Int32) GetValue(RotationAngleProperty); }
            set { SetValue(RotationAngleProperty, value); }
        }

        private static void OnRotationAngleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var owner = (LoadingIndicator) dependencyObject;

            owner.OnRotationAngleChanged((Int32) eventArgs.OldValue, (Int32) eventArgs.NewValue);
        }

        protected virtual void OnRotationAngleChanged(Int32 oldValue, Int32 newValue)
        {
            if (_loadingContent == null)
            {
                return;
            }

            // Rounds down to whole quarter turns and wraps within one turn: 45 gives 0, 270 gives
            // 270, and 450 gives 5 % 4 = 1, so 90. -90 stays -90 because the remainder keeps the
            // dividend's sign.
            var angle = ((RotationAngle / 90) % 4) * 90;

            // newValue equals the current RotationAngle on both call paths. Only an active
            // indicator with a positive angle gets the negated angle; an inactive one, or an angle
            // of zero or below, is rotated by the plain angle.
            if (newValue > 0 && IsActive)
            {
                // Our indicator spins in the opposite direction. Lets adjust it to our needs.
                _loadingContent.LayoutTransform = new RotateTransform(-angle).TryFreeze<RotateTransform>();
            }
            else
            {
                _loadingContent.LayoutTransform = new RotateTransform(angle).TryFreeze<RotateTransform>();
            }
        }

        public Object LoadingContent
        {
            get { return GetValue(LoadingContentProperty); }
            set { SetValue(LoadingContentProperty, value); }
        }

        public DataTemplate LoadingContentTemplate
        {
            get { return (DataTemplate) GetValue(LoadingContentTemplateProperty); }
            set { SetValue(LoadingContentTemplateProperty, value); }
        }

        public Brush OverlayBrush
        {
            get { return (Brush) GetValue(OverlayBrushProperty); }
            set { SetValue(OverlayBrushProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Looked up again on every template application, replacing any border from a previous
            // template.
            _loadingContent = GetTemplateChild("innerBorder") as Border;

            // Applies the states for the current IsActive value, since it may have been set before
            // the template existed; the current rotation is re-applied for the same reason.
            VisualStateManager.GoToState(this, IsActive ? "Visible" : "Hidden", true);
            VisualStateManager.GoToState(this, IsActive ? "Loading" : "Idle", true);

            OnRotationAngleChanged(0, RotationAngle);
        }
    }
}
