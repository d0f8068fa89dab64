/*
 * The rest of Extensions: the position of a value in a sequence, searched from a start index
 * (-1 when it is not there).
 */
using System.Collections.Generic;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static partial class Extensions
    {
        public static int IndexOf<T>(this IEnumerable<T> obj, T value, int startIndex)
        {
            var comparer = EqualityComparer<T>.Default;
            var index = 0;
            foreach (var item in obj)
            {
                if (index >= startIndex && comparer.Equals(item, value))
                    return index;
                index++;
            }

            return -1;
        }
    }
}
