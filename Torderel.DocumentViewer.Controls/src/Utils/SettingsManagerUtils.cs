/*
 * Restores and persists view settings for elements that carry a SavedProperties list. When the
 * list is set, each named element property is mirrored into an attached property, one per name,
 * through a two-way binding. That property's change callback saves the new value under the setting
 * name held in the element's Tag, but only once the element is loaded and only if that setting may
 * override the registry. When the element is initialized, a deferred call reads the setting's
 * current value from the enclosing DocumentViewer's ViewerSettings and writes it back into each
 * listed property.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class SettingsManagerUtils
    {
        /// <summary>
        /// Attached properties already registered, by name, kept for the application's lifetime and
        /// shared by all elements. WPF rejects registering the same name twice for one owner type,
        /// so this dictionary is checked before each registration.
        /// </summary>
        private static readonly IDictionary<string, DependencyProperty> RegisteredProperties = new Dictionary<string, DependencyProperty>();

        /// <summary>
        /// Holds a comma-separated list of property names on the element, such as "IsChecked" or
        /// "IsChecked,IsEnabled".
        /// </summary>
        public static readonly DependencyProperty SavedPropertiesProperty = DependencyProperty.RegisterAttached(
            "SavedProperties",
            typeof(string),
            typeof(SettingsManagerUtils),
            new PropertyMetadata(OnSavedPropertiesChanged));

        public static string GetSavedProperties(DependencyObject obj)
        {
            return (string) obj.GetValue(SavedPropertiesProperty);
        }

        public static void SetSavedProperties(DependencyObject obj, string value)
        {
            obj.SetValue(SavedPropertiesProperty, value);
        }

        private static void OnSavedPropertiesChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var element = dependencyObject as FrameworkElement;
            if (element == null)
            {
                // Initialized, Tag and SetBinding used below all need a FrameworkElement.
                throw new Exception("SavedProperties attached property can only be set for FrameworkElement.");
            }

            // Restoring waits for Initialized, which fires after all XAML-set properties, Tag
            // included, are in place.
            element.Initialized += ElementOnInitialized;

            // Each property name is used as a binding path exactly as written between the commas.
            var properties = GetSavedProperties(element).Split(',');
            foreach (var property in properties)
            {
                // The key is built from the property name only, so one attached property per name
                // is shared by all elements. For "IsChecked", the key is "ListenAttached_IsChecked".
                var attachedPropertySelector = $"ListenAttached_{property}";

                // Names already registered reuse their attached property; setting the binding again
                // on the same element replaces the earlier one.
                if (!RegisteredProperties.TryGetValue(attachedPropertySelector, out var attachedProperty))
                {
                    attachedProperty = DependencyProperty.RegisterAttached(attachedPropertySelector, typeof(object),
                        typeof(FrameworkElement), new FrameworkPropertyMetadata(OnPropertyChanged));
                    RegisteredProperties.Add(attachedPropertySelector, attachedProperty);
                }

                // Binding the attached property two-way to the element's own property means
                // every change of that property also changes the attached property, which is
                // what triggers OnPropertyChanged.
                element.SetBinding(attachedProperty, new Binding(property)
                {
                    Mode = BindingMode.TwoWay,
                    Source = element
                });
            }
        }

        private static void ElementOnInitialized(object sender, EventArgs eventArgs)
        {
            var element = (FrameworkElement)sender;
            if (element == null)
            {
                return;
            }

            // Elements outside a DocumentViewer's visual tree keep their own values.
            var documentViewer = element.GetVisualAncestor<DocumentViewer>();
            if (documentViewer == null)
            {
                return;
            }

            // Queued at Loaded priority on the current thread's dispatcher, so the values are
            // written after the initialization pass rather than inside the Initialized event.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                var properties = GetSavedProperties(element).Split(',');
                foreach (var property in properties)
                {
                    // The setting name comes from the element's Tag, not from the property name,
                    // so every listed property receives the same setting's value. An unknown name
                    // yields false.
                    var value = GetViewerSettingBoolValueByName(element.Tag.ToString(), documentViewer);
                    PropertyHelper.SetPropertyValue(element, property.Trim(), value);
                }
            }), DispatcherPriority.Loaded);
        }

        private static void OnPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var element = (FrameworkElement) dependencyObject;
            // Changes made while the element is not loaded are ignored and never reach the
            // settings store.
            if (!element.IsLoaded)
            {
                return;
            }

            // Elements inside a context menu are not in the viewer's visual tree, so the lookup
            // falls back to the menu's Tag.
            var documentViewer = GetDocumentViewer(element);
            if (documentViewer == null)
            {
                return;
            }

            // Only settings whose CanOverrideRegistry flag is set are saved. The new value is
            // stored unchanged under the Tag name, typed as object.
            if (CheckIfCanOverrideRegistryIsTrue(element.Tag.ToString(), documentViewer))
            {
                SettingsManager.SaveSetting(element.Tag.ToString(), eventArgs.NewValue);
            }
        }

        private static DocumentViewer GetDocumentViewer(FrameworkElement element)
        {
            // First tries the nearest DocumentViewer visual ancestor, then the Tag of an enclosing
            // ContextMenu if it holds a DocumentViewer. Otherwise the result is null, including
            // for a null element.
            return element?.GetVisualAncestor<DocumentViewer>() ?? GetContextMenuIfExistent(element)?.Tag as DocumentViewer;
        }

        private static ContextMenu GetContextMenuIfExistent(FrameworkElement element)
        {
            // Checks the element's visual ancestors first, then those of its logical Parent.
            return element?.GetVisualAncestor<ContextMenu>() ?? element?.Parent?.GetVisualAncestor<ContextMenu>();
        }

        /// <summary>
        /// Maps a setting name to the CanOverrideRegistry flag of the matching ViewerSettings
        /// entry. Missing settings and unknown names give false. A new setting needs a case here
        /// and in GetViewerSettingBoolValueByName.
        /// </summary>
        private static bool CheckIfCanOverrideRegistryIsTrue(string propertyName, DocumentViewer documentViewer)
        {
            var result = false;
            if (documentViewer?.ViewerSettings != null)
            {
                switch (propertyName)
                {
                    case "IsFitToPageEnabled":
                        if (documentViewer.ViewerSettings.IsFitToPageEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsFitToWidthEnabled":
                        if (documentViewer.ViewerSettings.IsFitToWidthEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "AdditionalInformationOfAnnotationsVisible":
                        if (documentViewer.ViewerSettings.AdditionalInformationOfAnnotationsVisible.CanOverrideRegistry)
                            result = true;
                        break;
                    case "AnnotationsVisible":
                        if (documentViewer.ViewerSettings.AnnotationsVisible.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsBildlaufEnabled":
                        if (documentViewer.ViewerSettings.IsBildlaufEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsHotSpotNavigationEnabled":
                        if (documentViewer.ViewerSettings.IsHotSpotNavigationEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsNoteEnabled":
                        if (documentViewer.ViewerSettings.IsNoteEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsShowPagesOfAttachmentEnabled":
                        if (documentViewer.ViewerSettings.IsShowPagesOfAttachmentEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsAutomatischeAufloesungEnabled":
                        if (documentViewer.ViewerSettings.IsAutomatischeAufloesungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsMagnifierAreaOpened":
                        if (documentViewer.ViewerSettings.IsMagnifierAreaOpened.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsFeinAufloesungEnabled":
                        if (documentViewer.ViewerSettings.IsFeinAufloesungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsMittelAufloesungEnabled":
                        if (documentViewer.ViewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsGrobAufloesungEnabled":
                        if (documentViewer.ViewerSettings.IsGrobAufloesungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsKeineAnzeigeOptimierungEnabled":
                        if (documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsLeichteAnzeigeOptimierungEnabled":
                        if (documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                    case "IsStarkeAnzeigeOptimierungEnabled":
                        if (documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry)
                            result = true;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same name mapping as above but returns the setting's current Value. Missing
        /// settings and unknown names give false.
        /// </summary>
        private static bool GetViewerSettingBoolValueByName(string propertyName, DocumentViewer documentViewer)
        {
            if (documentViewer?.ViewerSettings != null)
            {
                switch (propertyName)
                {
                    case "IsFitToPageEnabled":
                        return documentViewer.ViewerSettings.IsFitToPageEnabled.Value;
                    case "IsFitToWidthEnabled":
                        return documentViewer.ViewerSettings.IsFitToWidthEnabled.Value;
                    case "AdditionalInformationOfAnnotationsVisible":
                        return documentViewer.ViewerSettings.AdditionalInformationOfAnnotationsVisible.Value;
                    case "AnnotationsVisible":
                        return documentViewer.ViewerSettings.AnnotationsVisible.Value;
                    case "IsBildlaufEnabled":
                        return documentViewer.ViewerSettings.IsBildlaufEnabled.Value;
                    case "IsHotSpotNavigationEnabled":
                        return documentViewer.ViewerSettings.IsHotSpotNavigationEnabled.Value;
                    case "IsNoteEnabled":
                        return documentViewer.ViewerSettings.IsNoteEnabled.Value;
                    case "IsShowPagesOfAttachmentEnabled":
                        return documentViewer.ViewerSettings.IsShowPagesOfAttachmentEnabled.Value;
                    case "IsAutomatischeAufloesungEnabled":
                        return documentViewer.ViewerSettings.IsAutomatischeAufloesungEnabled.Value;
                    case "IsMagnifierAreaOpened":
                        return documentViewer.ViewerSettings.IsMagnifierAreaOpened.Value;
                    case "IsFeinAufloesungEnabled":
                        return documentViewer.ViewerSettings.IsFeinAufloesungEnabled.Value;
                    case "IsMittelAufloesungEnabled":
                        return documentViewer.ViewerSettings.IsMittelAufloesungEnabled.Value;
                    case "IsGrobAufloesungEnabled":
                        return documentViewer.ViewerSettings.IsGrobAufloesungEnabled.Value;
                    case "IsKeineAnzeigeOptimierungEnabled":
                        return documentViewer.ViewerSettings.IsKeineAnzeigeOptimierungEnabled.Value;
                    case "IsLeichteAnzeigeOptimierungEnabled":
                        return documentViewer.ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value;
                    case "IsStarkeAnzeigeOptimierungEnabled":
                        return documentViewer.ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value;
                }
            }
            return false;
        }
    }
}
