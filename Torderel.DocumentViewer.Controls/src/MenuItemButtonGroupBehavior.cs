/*
 * Makes the MenuItem children of one menu act like radio buttons: checking one locks it as checked
 * and clears all its siblings. On attach, a Checked handler is added to each child. That handler
 * turns off IsCheckable on the checked item so a second click cannot uncheck it, and restores
 * IsCheckable while clearing IsChecked on every other child. Detaching removes the same handlers
 * from the children present at that time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Behavior, welches ein MenuItem steuert: Wird einer der Untereinträge (Knöpfe) gecheckt, so kann dieser nicht mehr abgewählt werden (IsCheckable = false),
    /// alle anderen Untereinträge werden "entchecked" und wieder wählbar gemacht.
    /// Anschaulicher: Innerhalb eines Menüs ist immer genau der zuletzt gewählte Knopf aktiv.
    /// </summary>
    public class MenuItemButtonGroupBehavior : Behavior<MenuItem>
    {
        /// <summary>
        /// Meldet sich am Checked-Event aller Untereinträge an.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Only children that are in Items at this moment are subscribed; entries added later
            // are not tracked.
            GetSubMenuItems(AssociatedObject).ToList().ForEach(item => item.Checked += ItemOnChecked);
        }

        /// <summary>
        /// Wird ausgelöst, wenn ein Knopf gecheckt wird.
        /// </summary>
        /// <param name="sender">Der ausgelöste Knopf</param>
        /// <param name="routedEventArgs">Eventargs</param>
        private void ItemOnChecked(object sender, RoutedEventArgs routedEventArgs)
        {
            var menuItem = (MenuItem)sender;               
            // With IsCheckable false, a click no longer toggles the item, so the active entry
            // stays checked until another entry is chosen.
            menuItem.IsCheckable = false;

            //Alle anderen Knöpfe der Gruppe abwählen
            GetSubMenuItems(AssociatedObject).Where(item => AreNotEqual(item, menuItem)).ToList().ForEach(Uncheck);
        }

        /// <summary>
        /// Prüft auf Ungleichheit der Referenzen.
        /// </summary>
        /// <param name="item">Knopf 1</param>
        /// <param name="otherItem">Knopf 2</param>
        /// <returns>Ob die Knöpfe verschiedene Instanzen sind.</returns>
        private static bool AreNotEqual(MenuItem item, MenuItem otherItem)
        {
            // MenuItem does not overload the operator, so this compares references; two different
            // entries with equal content still count as different.
            return item != otherItem;
        }

        private static void Uncheck(MenuItem item)
        {
            // IsCheckable is restored first so the entry can be chosen again. Setting IsChecked to
            // false raises Unchecked rather than Checked, so ItemOnChecked is not re-entered for
            // the siblings.
            item.IsCheckable = true;
            item.IsChecked = false;
        }

        /// <summary>
        /// Meldet sich vom Checked-Event aller Untereinträge ab.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            GetSubMenuItems(AssociatedObject).ToList().ForEach(item => item.Checked -= ItemOnChecked);
        }

        /// <summary>
        /// Ermittelt alle Untereinträge
        /// </summary>
        /// <param name="menuItem">MenuItem, welches die Untereinträge beherbergt und ausgewertet werden sollen.</param>
        /// <returns>Alle Untereinträge vom Typ MenuItem.</returns>
        private static IEnumerable<MenuItem> GetSubMenuItems(ItemsControl menuItem)
        {
            // OfType skips entries that are not MenuItem, such as separators or plain data items
            // supplied through an ItemsSource.
            return menuItem.Items.OfType<MenuItem>();
        }
    }
}
