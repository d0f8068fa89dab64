/*
 * Keeps the viewer's user choices (tab placements, expanders, zoom, resolution, ...) in the current
 * user's registry under Software\Torderel\DocumentViewer, one value per setting name. Loading fills
 * a ViewerSettings: each setting takes the stored value of the same name where there is one.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Torderel.DocumentViewer.Interface.ViewerSettings;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class SettingsManager
    {
        public const string RegistryKeyPath = @"Software\Torderel\DocumentViewer";

        public static void SaveSetting(string name, object value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                key.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
            }
        }

        public static ViewerSettings LoadSettingsFromRegistry()
        {
            var settings = new ViewerSettings();

            using (var key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                if (key == null)
                    return settings;

                var names = key.GetValueNames();
                foreach (var property in typeof(ViewerSettings).GetProperties().Where(p => names.Contains(p.Name)))
                {
                    var setting = property.GetValue(settings);
                    var valueProperty = setting?.GetType().GetProperty("Value");
                    if (valueProperty == null)
                        continue;

                    var stored = key.GetValue(property.Name) as string;
                    try
                    {
                        var converter = TypeDescriptor.GetConverter(valueProperty.PropertyType);
                        valueProperty.SetValue(setting, converter.ConvertFromString(null, CultureInfo.InvariantCulture, stored));
                    }
                    catch (Exception exception) when (exception is FormatException || exception is NotSupportedException || exception is ArgumentException)
                    {
                        // A value that does not parse keeps the setting's default.
                    }
                }
            }

            return settings;
        }
    }
}
