/*
 * "Open with external application" is shown only when both bound flags are true (e.g. the part
 * can be opened and opening is allowed); anything else, including unset values, hides it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class MitExternerAnwendungOeffnenVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values != null && values.Length > 0 && values.All(value => value is bool flag && flag)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
