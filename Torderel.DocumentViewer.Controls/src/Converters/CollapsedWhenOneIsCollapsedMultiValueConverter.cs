/*
 * Multi-binding converter: Collapsed as soon as one value is Collapsed, otherwise Visible.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class CollapsedWhenOneIsCollapsedMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null array throws instead of yielding a visibility, unlike an empty array, which
            // gives Visible.
            if (values == null)
                throw new ArgumentNullException(nameof(values));

            // Only Collapsed counts: entries that are not Visibility are ignored, and Hidden does
            // not collapse, so {Visible, Hidden} gives Visible.
            return values.Any(value => value is Visibility visibility && visibility == Visibility.Collapsed)
                ? Visibility.Collapsed
                : Visibility.Visible;
        }

        /// <summary>
        /// Only one-way bindings are supported, because this throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
