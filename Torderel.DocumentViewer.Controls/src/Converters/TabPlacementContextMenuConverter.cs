/*
 * The choices of a tab's placement menu: every placement but Hidden, the tab's current one
 * selected.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Controls.Converters
{
    /// <summary>
    /// Turns a bound TabPlacement into a new list of menu entries, one for each enum value ordered
    /// by the values' numbers, with IsSelected true only on the entry equal to the bound value.
    /// </summary>
    public class TabPlacementContextMenuConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast fails for null or for a value of another type, so the binding must
            // supply a TabPlacement.
            var current = (TabPlacement)value;

            // When the current placement is Hidden, it has no entry, so the list comes back with
            // nothing selected.
            return Enum.GetValues(typeof(TabPlacement))
                       .Cast<TabPlacement>()
                       .Where(placement => placement != TabPlacement.Hidden)
                       .Select(placement => new TabPlacementMenuData { Header = placement, IsSelected = placement == current })
                       .ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
