/*
 * Keeps the selected thumbnail of a ThumbnailViewer scrolled into view. A selection change only
 * sets the _isMonitoring flag. The scroll itself happens when the item container generator next
 * reports ContainersGenerated, and it is queued on the dispatcher so it runs after pending layout.
 * The queued action calls ScrollIntoView and clears the flag once a ThumbnailViewerItem container
 * exists for the selected index, so later generator updates do nothing until the next selection.
 * OnAttached and OnDetaching add and remove the event handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Verhaltensklasse, um zu steuern, dass ein ausgewähltes Element einer Items-Liste auch angezeigt wird/in der Sicht des Anwenders ist.
    /// </summary>
    public class ScrollIntoViewBehavior : Behavior<ThumbnailViewer>
    {
        /// <summary>
        /// Merker, ob der Zustand des GeneratorStatus überwacht werden soll.
        /// </summary>
        private bool _isMonitoring;

        protected override void OnAttached()
        {
            base.OnAttached();
            RegisterForEvents();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            UnRegisterForEvents();
        }

        /// <summary>
        /// Meldet notwendige Events dieser Klasse an.
        /// </summary>
        private void RegisterForEvents()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            //Registrieren für den Statuswechsel des ItemContainerGenerators
            AssociatedObject.ItemContainerGenerator.StatusChanged += ItemContainerGeneratorStatusChanged;
            //Registrieren für das laden der Liste
            AssociatedObject.Loaded += ThumbnailViewerLoaded;
            //Registrieren für die Auswahl von einem Item
            AssociatedObject.SelectionChanged += ThumbnailViewerSelectionChanged;
            //Standard = false, um sicher zu stellen, dass erst nach einer Auswahl überwacht wird.
            _isMonitoring = false;
        }

        /// <summary>
        /// Meldet die Events ab, sobald das Verhalten nicht mehr benötigt wird.
        /// </summary>
        private void UnRegisterForEvents()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            //Abmeldung der ContainerStatusveränderung
            AssociatedObject.ItemContainerGenerator.StatusChanged -= ItemContainerGeneratorStatusChanged;
            //Abmeldung der erstmaligen anzeige
            AssociatedObject.Loaded -= ThumbnailViewerLoaded;
            //Abmeldung der Auswahl
            AssociatedObject.SelectionChanged -= ThumbnailViewerSelectionChanged;
        }

        /// <summary>
        /// Wird beim anzeigen der Liste ausgelöst und meldet sich am Statuswechsel des ItemContainerGenerators an.
        /// </summary>
        /// <param name="sender">ThumbnailView</param>
        /// <param name="eventArgs">Eventargs</param>
        private void ThumbnailViewerLoaded(object sender, RoutedEventArgs eventArgs)
        {
            var listControl = sender as ThumbnailViewer;
            if (listControl != null)
            {
                // Each Loaded adds a StatusChanged subscription for the sender's generator, in
                // addition to the one made in RegisterForEvents. Every subscription runs
                // ItemContainerGeneratorStatusChanged on each status change.
                listControl.ItemContainerGenerator.StatusChanged += ItemContainerGeneratorStatusChanged;
            }
        }

        /// <summary>
        /// Wird bei Auswahl eines Items ausgelöst und startet die Überwachung.
        /// </summary>
        /// <param name="sender">ThumbnailView</param>
        /// <param name="eventArgs">Eventargs</param>
        private void ThumbnailViewerSelectionChanged(object sender, SelectionChangedEventArgs eventArgs)
        {
            // Only sets the flag; nothing scrolls until the generator status changes again. A
            // selection made while the containers stay generated and unchanged therefore does not
            // scroll by itself.
            _isMonitoring = true;
        }

        /// <summary>
        /// Wird bei Statusänderung des ItemContainerGenerators automatisch aufgerufen.
        /// Sind alle Container generiert, wird das Scrollen angestoßen.
        /// </summary>
        /// <param name="sender">ItemContainerGenerator</param>
        /// <param name="eventArgs">Eventargs</param>
        private void ItemContainerGeneratorStatusChanged(object sender, EventArgs eventArgs)
        {
            var generator = sender as ItemContainerGenerator;

            //Prüft ob das Ereignis vom generator ausgelöst wurde und wenn der Status "fertig" aufweist
            if (generator == null || generator.Status != GeneratorStatus.ContainersGenerated)
            {
                // Intermediate states such as NotStarted or GeneratingContainers are ignored.
                return;
            }

            ScrollIntoViewHelper();
        }


        /// <summary>
        /// Prüft, ob gescrollt werden soll, und scrollt, sobald die Dispatcherpriorität es zuläßt.
        /// </summary>
        private void ScrollIntoViewHelper()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            // Schutz vor zu früher Ausführung.
            if (!_isMonitoring)
            {
                // Stops scrolling on generator updates that come before any selection, or after
                // the selected item has already been brought into view.
                return;
            }

            // Nur machen, wenn Items vorhanden.
            if (AssociatedObject.Items.Count == 0)
            {
                return;
            }

            // Aktuell gewählter Index.
            var index = AssociatedObject.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
            {
                return; 
            }

            //Wird über den aktuellen Dispatcher ausgeführt
            var del = new Action(() =>
            {
                // Immer tun.
                AssociatedObject.ScrollIntoView(AssociatedObject.SelectedItem);

                // Solange der Container des Items nicht verfügbar ist, bleibt die Überwachung aktiv. Dann keine Überwachung mehr, bis neue Auswahl erfolgt.
                if (!(AssociatedObject.ItemContainerGenerator.ContainerFromIndex(index) is ThumbnailViewerItem))
                {
                    // While no ThumbnailViewerItem exists yet at the index, for example for a
                    // virtualized item that has not been realized, the flag stays set. The next
                    // ContainersGenerated status then tries the scroll again.
                    return;
                }

                // The index is the one captured when the action was queued, while ScrollIntoView
                // uses SelectedItem at run time. Clearing the flag stops further scrolling until
                // the next selection.
                _isMonitoring = false;
            });
            
            // Dispatcher.CurrentDispatcher is the dispatcher of the thread that raised
            // StatusChanged. Loaded priority puts the action after pending Render-priority work
            // such as layout.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, del);
        }
    }
}
