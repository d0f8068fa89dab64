/*
 * Margin of a thumbnail: the gap lies along the list's orientation (above and below in a vertical
 * list, left and right in a horizontal one).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public class ThumbnailViewerOrientationToThumbnailItemMarginConverter : IValueConverter
    {
        public static readonly Thickness VerticalMargin = new Thickness(0, 5, 0, 5);
        public static readonly Thickness HorizontalMargin = new Thickness(5, 0, 5, 0);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Orientation orientation && orientation == Orientation.Horizontal ? HorizontalMargin : VerticalMargin;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
