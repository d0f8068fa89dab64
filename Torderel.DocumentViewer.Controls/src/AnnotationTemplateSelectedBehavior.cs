/*
 * Sets AddModeEnabled to true whenever the attached ListBox gains a selection, so a binding on the
 * property can carry that state on.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Behavior für die Annotationsvorlagenauswahl: Wird eine Vorlage ausgewählt, so wird AddModeEnabled gesetzt.
    /// </summary>
    public class AnnotationTemplateSelectedBehavior : Behavior<ListBox>
    {
        /// <summary>
        /// Defaults to false. This behavior only ever writes true, so resetting the value is left
        /// to whatever else sets the property.
        /// </summary>
        public static readonly DependencyProperty AddModeEnabledProperty = DependencyProperty.Register(
            "AddModeEnabled",
            typeof(bool),
            typeof(AnnotationTemplateSelectedBehavior), new PropertyMetadata(false));

        public bool AddModeEnabled
        {
            get => (bool)GetValue(AddModeEnabledProperty);
            set => SetValue(AddModeEnabledProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
        }

        /// <summary>
        /// If AddModeEnabled is already true, setting it again raises no change notification, so
        /// choosing a second template signals nothing new.
        /// </summary>
        private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nur wenn eine Vorlage ausgewählt wurde.
            if (e.AddedItems == null || e.AddedItems.Count <= 0)
            {
                // Selection changes that only remove items, such as clearing the ListBox, leave
                // AddModeEnabled unchanged.
                return;
            }

            // Setzt den zugeordneten Wert, um ihn im zugeordneten ViewModel verwenden zu können.
            AddModeEnabled = true;
        }
    }
}
