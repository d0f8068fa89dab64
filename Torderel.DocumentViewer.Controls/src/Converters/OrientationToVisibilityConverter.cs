/*
 * Visible when the orientation equals the one given as parameter (Horizontal when none is given),
 * otherwise Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class OrientationToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visibleOrientation = parameter is Orientation orientation ? orientation : Orientation.Horizontal;
            return value is Orientation actual && actual == visibleOrientation ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
