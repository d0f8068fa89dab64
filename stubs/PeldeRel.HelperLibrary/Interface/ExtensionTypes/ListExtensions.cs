// Stand-in for the helper library's extension types: a copy of a list taken under the list's lock.
namespace PeldeRel.HelperLibrary.Interface.ExtensionTypes
{
    using System.Collections.Generic;

    public static class ListExtensions
    {
        public static List<T> CopyToList<T>(this List<T> list)
        {
            if (list == null)
            {
                return new List<T>();
            }

            lock (list)
            {
                return new List<T>(list);
            }
        }
    }
}
