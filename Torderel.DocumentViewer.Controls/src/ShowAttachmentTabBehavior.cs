/*
 * Runs a bound command as soon as two conditions hold together: IsAttachmentTabVisible is true,
 * and ShowTabPlacementCommand is set and reports that it can execute. The change callbacks of both
 * dependency properties lead to the same check. Because of that, the order in which bindings
 * deliver the two values does not matter, and whichever value arrives last triggers execution. The
 * attached element itself is never used.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Behavior, welches das hinterlegte Kommando zum Anzeigen des Anlagen-Tabs ausführt,
    /// sobald IsAttachmentTabVisible gesetzt ist und das Kommando ausführbar ist.
    /// </summary>
    public class ShowAttachmentTabBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// The callback runs only when the value actually changes. Setting true again while it is
        /// already true does not rerun the command, and switching to false never executes anything.
        /// </summary>
        public static readonly DependencyProperty IsAttachmentTabVisibleProperty = DependencyProperty.Register(
            "IsAttachmentTabVisible",
            typeof (bool),
            typeof (ShowAttachmentTabBehavior), new PropertyMetadata(false, IsAttachmentTabVisiblePropertyChangedCallback));

        private static void IsAttachmentTabVisiblePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (ShowAttachmentTabBehavior)dependencyObject;
            behavior.ManageAttachmentPlacement();
        }

        public bool IsAttachmentTabVisible
        {
            get => (bool)GetValue(IsAttachmentTabVisibleProperty);
            set => SetValue(IsAttachmentTabVisibleProperty, value);
        }

        public static readonly DependencyProperty ShowTabPlacementCommandProperty = DependencyProperty.Register(
            "ShowTabPlacementCommand",
            typeof(ICommand),
            typeof(ShowAttachmentTabBehavior), new PropertyMetadata(null, ShowTabPlacementCommandPropertyChangedCallback));

        /// <summary>
        /// Checks again when a new command arrives. A visibility flag that became true before the
        /// command was bound still takes effect.
        /// </summary>
        private static void ShowTabPlacementCommandPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var behavior = (ShowAttachmentTabBehavior)dependencyObject;
            behavior.ManageAttachmentPlacement();
        }

        public ICommand ShowTabPlacementCommand
        {
            get => (ICommand)GetValue(ShowTabPlacementCommandProperty);
            set => SetValue(ShowTabPlacementCommandProperty, value);
        }

        private void ManageAttachmentPlacement()
        {
            if (IsAttachmentTabVisible && CommandIsAvailableForExecution())
            {
                // The command runs with a null parameter, the same null that was passed to
                // CanExecute.
                ShowTabPlacementCommand.Execute(null);
            }
        }

        private bool CommandIsAvailableForExecution()
        {
            return ShowTabPlacementCommand != null && ShowTabPlacementCommand.CanExecute(null);
        }
    }
}
