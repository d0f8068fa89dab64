/*
 * Lays out an element once at a given size, placed at (0, 0). A non-zero desired height marks the
 * element as already measured, so later calls do nothing.
 */
using System;
using System.Windows;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class UiElementExtensions
    {
        public static void MeasureAndArrange(this UIElement fixedPage, Size size)
        {
            if (Math.Abs(fixedPage.DesiredSize.Height - 0) < float.Epsilon)
            {
                fixedPage.Measure(size);
                fixedPage.Arrange(new Rect(size));
            }
        }
    }
}
