/*
 * One-way binding converter: the int 1 gives false, anything else (other numbers, other types,
 * null) gives true; e.g. a control that is only needed when there is not exactly one item.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class OneToFalseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is int number && number == 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
