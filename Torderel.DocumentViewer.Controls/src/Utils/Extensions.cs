/*
 * Extension helpers: a position lookup for sequences, an item count for non-generic collections,
 * brush creation from a colour string, and a menu item lookup by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static partial class Extensions
    {
        public static int IndexOf<T>(this IEnumerable<T> obj, T value)
        {
            // Delegates to the overload that takes a start index, searching from position 0.
            return obj.IndexOf(value, 0);
        }

        public static int Count(this IEnumerable collection)
        {
            // Counts by walking the enumerator once, so it needs no Count property.
            var count = 0;
            var enumerator = collection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        public static System.Windows.Media.SolidColorBrush ToUnfrozenSolidColorBrush(this string hexaColor)
        {
            // do this for not getting threading exceptions inside colorpickers
            return GetColorFromHexa(hexaColor);
        }

        private static System.Windows.Media.SolidColorBrush GetColorFromHexa(string hexaColor)
        {
            // Expects "#AARRGGBB": the first character is skipped and four hex pairs give alpha,
            // red, green and blue, e.g. "#FF336699" yields A 255, R 51, G 102, B 153.
            return new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromArgb(
                    Convert.ToByte(hexaColor.Substring(1, 2), 16),
                    Convert.ToByte(hexaColor.Substring(3, 2), 16),
                    Convert.ToByte(hexaColor.Substring(5, 2), 16),
                    Convert.ToByte(hexaColor.Substring(7, 2), 16)));
        }

        public static MenuItem GetMenuItemByName(this ItemCollection collection, string name)
        {
            // Items that are not MenuItems, such as separators, are skipped; returns null if no
            // name matches.
            var item = collection.Cast<object>().Select(item=>item as MenuItem)
                .FirstOrDefault(menuItem => (menuItem != null && menuItem.Name.Equals(name)));
            return item;
        }
    }
}
