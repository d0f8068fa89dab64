/*
 * Generates a small grayscale test image, as raw bytes or as a WPF BitmapSource, whose pixel
 * values rise along the diagonals. The parameterless overloads use 128 by 128 pixels at 96 dpi,
 * and CreateBitmapSource takes its pixels from CreateBitmapByteArray.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.TestFramework.StubGenerators
{
    /// <summary>
    /// creates bitmap source for unit tests converter
    /// </summary>
    public static class BitmapSourceStubGenerator
    {
        private const double DefaultDpi = 96.0;
        private const int DefaultWidth = 128;
        private const int DefaultHeight = 128;

        public static byte[] CreateBitmapByteArray()
        {
            return CreateBitmapByteArray(DefaultWidth, DefaultHeight);
        }

        public static byte[] CreateBitmapByteArray(int width, int height)
        {
            var pixels = new byte[width * height];

            for (var row = 0; row < height; row++)
            {
                var prerow = row * width;

                for (var col = 0; col < width; col++)
                {
                    // The byte cast wraps past 255, so at column 200 and row 100 the value is 300
                    // - 256 = 44.
                    pixels[col + prerow] = (byte) (col + row);
                }
            }
            return pixels;
        }

        public static BitmapSource CreateBitmapSource()
        {
            return CreateBitmapSource(DefaultWidth, DefaultHeight);
        }

        public static BitmapSource CreateBitmapSource(int width, int height)
        {
            // The stride equals the width because each Gray8 pixel takes exactly one byte.
            return BitmapSource.Create(width, height, DefaultDpi, DefaultDpi, PixelFormats.Gray8, null, CreateBitmapByteArray(width, height), width);
        }
    }
}
