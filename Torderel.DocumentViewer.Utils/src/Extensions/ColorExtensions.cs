/*
 * Lightens colours by moving each channel part of the way toward 255. For example, 100 with factor
 * 0.5 gives 100 plus (byte)(155 × 0.5), which is 177.
 */
using System;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class ColorExtensions
    {
        public static byte Lighten(byte colorComponent, double factor)
        {
            int diff = 255 - colorComponent;
            colorComponent += (byte)(diff * factor);
            if (colorComponent >= 255) return 255;
            return colorComponent;
        }

        public static Color ToLightenedColor(this int color, double factor)
        {
            // On little-endian machines, for a 0xRRGGBB value, byte 2 is red, byte 1 green and
            // byte 0 blue; the top byte is ignored and alpha is set to 255.
            var rgbArray = BitConverter.GetBytes(color);
            return Color.FromArgb(255, Lighten(rgbArray[2], factor), Lighten(rgbArray[1], factor),
                Lighten(rgbArray[0], factor));
        }
    }
}
