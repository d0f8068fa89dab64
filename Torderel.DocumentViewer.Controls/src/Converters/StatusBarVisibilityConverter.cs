/*
 * Status bar visibility from the host's visibility and whether there is something to show: a
 * hidden or collapsed bar stays so; a visible one shows only while the flag is true. Back: the
 * visibility goes to the first binding, the flag is left alone.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class StatusBarVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var visibility = (Visibility)values[0];
            if (visibility != Visibility.Visible)
                return visibility;

            return values[1] is bool show && show ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new[] { value, Binding.DoNothing };
        }
    }
}
