/*
 * One-way binding converter: any value gives Visible, null stays null (the binding's fallback applies).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class NonNullToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
