/*
 * Turns a native GDI bitmap handle into a WPF BitmapSource scaled to a requested width and height.
 * The result is frozen with TryFreeze, saved to temp by the conversion problem analyzer, and then
 * returned. The class also exposes a fixed bit depth constant for callers.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    internal static class GdiWrapper
    {
        public const double BitDepthUsedForScaling = 32.0;

        /// <summary>
        /// Nothing here releases hBitmap, so the caller keeps ownership of the handle and must free
        /// it after this returns.
        /// </summary>
        public static BitmapSource CreateFromHBitmap(IntPtr hBitmap, int width, int height)
        {
            using (var traceScope = new TraceScope(GdiWrapperModule.CreateFromHBitmap, "#Analyze GdiWrapper Creates CreatesBitmapSource From HBitmap "))
            {
                var bitmapSizeOptions = BitmapSizeOptions.FromWidthAndHeight(width, height);
                // IntPtr.Zero means no palette and Int32Rect.Empty means the whole source bitmap,
                // so only bitmapSizeOptions decides the output dimensions.
                var bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, bitmapSizeOptions).TryFreeze();
                ConversionProcessProblemAnalyzer.SaveFileToTemp(bitmapSource, "GdiWrapper.CreateFromHBitmap");
                return bitmapSource;
            }
        }
    }
}
