/*
 * Scales decoded pages down to what a DIN A4 page needs at the requested dpi: the target is the
 * A4 pixel count at that dpi (times a quality factor), measured as 32-bit memory, so a page whose
 * memory at its own bit depth is larger gets a factor below 1; smaller pages keep factor 1.
 */
using System;
using System.Windows;

namespace Torderel.DocumentViewer.Utils
{
    public class ImageScalerHelper
    {
        private const double A4WidthInch = 210 / 25.4;
        private const double A4HeightInch = 297 / 25.4;
        private const int TargetBitsPerPixel = 32;

        private readonly double _dpi;

        public ImageScalerHelper(double dpi)
        {
            _dpi = dpi;
        }

        public static double GetTargetPixels(double dpi, double qualityFactor = 1)
        {
            return A4WidthInch * dpi * A4HeightInch * dpi * qualityFactor;
        }

        public double GetScalingFactor(Size bitmapSize, int bitsPerPixel, double qualityFactor = 1)
        {
            var imageBits = bitmapSize.Width * bitmapSize.Height * bitsPerPixel;
            var targetBits = GetTargetPixels(_dpi, qualityFactor) * TargetBitsPerPixel;
            if (imageBits <= 0 || imageBits <= targetBits)
            {
                return 1;
            }
            return Math.Sqrt(targetBits / imageBits);
        }
    }
}
