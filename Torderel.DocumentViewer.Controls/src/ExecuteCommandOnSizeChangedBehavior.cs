 /*
  * Reports the element's size to SizeOfPageChangedCommand when the element resizes, and also when
  * IsSizeFixed or the command itself is set. When IsSizeFixed is false the actual size is passed
  * on. When it is true, which is the default, the command gets an empty Size instead. Nothing runs
  * if there is no command, if CanExecute rejects the size, or if the element is not Visible.
  */
 using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class ExecuteCommandOnSizeChangedBehavior : Behavior<FrameworkElement>
    {

        /// <summary>
        /// Defaults to true, so unless a binding sets it to false the command only ever receives an
        /// empty size.
        /// </summary>
        public static readonly DependencyProperty IsSizeFixedProperty =
            DependencyProperty.Register("IsSizeFixed", typeof(bool), typeof(ExecuteCommandOnSizeChangedBehavior), new PropertyMetadata(true, IsSizeFixedPropertyChangedCallback));

        private static void IsSizeFixedPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (ExecuteCommandOnSizeChangedBehavior)dependencyObject;
            // Either property change re-sends the current ActualWidth and ActualHeight, so a
            // command bound after layout still gets the size.
            behavior.TryExecuteCommand();
        }

        public bool IsSizeFixed
        {
            get => (bool)GetValue(IsSizeFixedProperty);
            set => SetValue(IsSizeFixedProperty, value);
        }

        public static readonly DependencyProperty SizeOfPageChangedCommandProperty =
            DependencyProperty.Register("SizeOfPageChangedCommand", typeof(ICommand), typeof(ExecuteCommandOnSizeChangedBehavior), new PropertyMetadata(null, SizeOfPageChangedCommandPropertyChangedCallback));

        private static void SizeOfPageChangedCommandPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (ExecuteCommandOnSizeChangedBehavior)dependencyObject;
            behavior.TryExecuteCommand();
        }

        public ICommand SizeOfPageChangedCommand
        {
            get => (ICommand)GetValue(SizeOfPageChangedCommandProperty);
            set => SetValue(SizeOfPageChangedCommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Subscribed after base.OnAttached, when AssociatedObject is set; the first report
            // comes from the next resize or property change.
            AssociatedObject.SizeChanged += AssociatedObjectOnSizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= AssociatedObjectOnSizeChanged;
        }

        private void AssociatedObjectOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // NewSize is the size after the layout pass that raised the event.
            ExecuteCommandWithSize(sizeChangedEventArgs.NewSize);
        }

        private void TryExecuteCommand()
        {
            // called on property changed (which could be in the ctor), first make sure everything is in place
            if (AssociatedObject != null)
                ExecuteCommandWithSize(new Size(AssociatedObject.ActualWidth, AssociatedObject.ActualHeight));
        }

        private void ExecuteCommandWithSize(Size size)
        {
            // only execute if we're visible, otherwise we might pull a lot of data while our surrounding is destroyed anyways
            if (SizeOfPageChangedCommand == null || !SizeOfPageChangedCommand.CanExecute(size) || AssociatedObject.Visibility != Visibility.Visible)
                return;

            if (!IsSizeFixed)
                // dynamic behavior, just feed the command the new size(s)
                SizeOfPageChangedCommand.Execute(size);
            else
            {
                // if we only want to track the initial size, reset it first. This prevents the commands from
                // constantly getting executed which is just a waste of resources
                if (SizeOfPageChangedCommand != null && SizeOfPageChangedCommand.CanExecute(size) && IsSizeFixed)
                    SizeOfPageChangedCommand.Execute(default(Size));
            }
        }
    }
}
