/*
 * Adds or removes one shared handler that marks a routed event handled at a given element, so
 * ancestors' ordinary handlers of that event no longer run. SelectionModeManager uses it for
 * ContextMenuOpening on the document viewer.
 */
using System;
using System.Windows;

namespace Torderel.DocumentViewer.Controls.Utils
{
    /// <summary>
    /// Https://stackoverflow.com/questions/3625421/preventing-wpf-event-bubbling-from-parent-control
    /// Dadurch wird die Eventweiterleitung an das DocumentViewer gestoppt.
    /// </summary>
    public static class StopEventBubblingExtension
    {
        /// <summary>
        /// A single static instance, so RemoveHandler can find and remove exactly the delegate that
        /// StopEventBubbling added.
        /// </summary>
        private static readonly RoutedEventHandler StopBubblingEventHandler = (sender, args) => args.Handled = true;

        public static void ResetEventBubbling(this FrameworkElement frameworkElement, RoutedEvent routedEvent)
        {
            if (routedEvent == null)
            {
                throw new ArgumentException("routedEvent");
            }
            frameworkElement.RemoveHandler(routedEvent, StopBubblingEventHandler);
        }

        public static void StopEventBubbling(this FrameworkElement frameworkElement, RoutedEvent routedEvent)
        {
            if (routedEvent == null)
            {
                throw new ArgumentException("routedEvent");
            }
            // Removing first keeps the handler attached at most once, so one ResetEventBubbling
            // call undoes any number of StopEventBubbling calls.
            frameworkElement.RemoveHandler(routedEvent, StopBubblingEventHandler);

            frameworkElement.AddHandler(routedEvent, StopBubblingEventHandler);
        }
    }
}
