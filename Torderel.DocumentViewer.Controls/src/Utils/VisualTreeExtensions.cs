/*
 * Walks the WPF visual tree upward to find an ancestor by type, and downward, breadth first, to
 * find descendants by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// For event sources typed as object (RoutedEventArgs.OriginalSource): the nearest visual
        /// ancestor of type T, or null when the source is no dependency object.
        /// </summary>
        public static T GetVisualAncestor<T>(this object source) where T : class
        {
            return (source as DependencyObject)?.GetVisualAncestor<T>();
        }

        /// <summary>
        /// Starts at the parent, so the element itself is never returned. Matches T or any
        /// subclass, and gives null when the root is reached.
        /// </summary>
        public static T GetVisualAncestor<T>(this DependencyObject dependencyObject) where T : class
        {
            DependencyObject element = VisualTreeHelper.GetParent(dependencyObject);
            while(element != null)
            {
                if (element as T != null)
                {
                    return element as T;
                }

                element = VisualTreeHelper.GetParent(element);
            }

            return default(T);
        }

        /// <summary>
        /// Unlike the generic overload, the type must match exactly, so a subclass of the given
        /// type is skipped.
        /// </summary>
        public static DependencyObject GetVisualAncestor(this DependencyObject dependencyObject, Type type)
        {
            DependencyObject element = VisualTreeHelper.GetParent(dependencyObject);
            while (element != null)
            {
                if (element.GetType() == type)
                {
                    return element;
                }

                element = VisualTreeHelper.GetParent(element);
            }

            return null;
        }

        public static T GetVisualDescendent<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            // Breadth-first order makes this the matching element nearest the start, the start
            // element itself included.
            return dependencyObject.GetVisualDescendents<T>().FirstOrDefault();
        }

        /// <summary>
        /// Lazy: the tree is walked only as far as the caller enumerates. The start element is
        /// yielded first if it is a T, then its children level by level.
        /// </summary>
        public static IEnumerable<T> GetVisualDescendents<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            DependencyObject currentElement = dependencyObject;
            IList<DependencyObject> elementList = new List<DependencyObject> { currentElement };

            while (elementList.Count > 0)
            {
                currentElement = elementList[0];
                elementList.RemoveAt(0);

                if (currentElement as T != null)
                {
                    yield return (T) currentElement;
                }

                int childCount = VisualTreeHelper.GetChildrenCount(currentElement);
                for (int i = 0; i < childCount; i++)
                {
                    elementList.Add(VisualTreeHelper.GetChild(currentElement, i));
                }
            }
        }

    }
}
