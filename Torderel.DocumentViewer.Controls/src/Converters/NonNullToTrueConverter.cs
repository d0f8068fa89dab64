/*
 * One-way binding converter: any value gives true, null stays null (the binding's fallback applies).
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class NonNullToTrueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
