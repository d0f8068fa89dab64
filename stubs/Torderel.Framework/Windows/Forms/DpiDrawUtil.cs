// Stand-in for the vendor framework's DPI drawing helper: an icon as a bitmap of the icon size scaled to the screen's DPI.
namespace Torderel.Framework.Windows.Forms
{
    using System.Drawing;

    public static class DpiDrawUtil
    {
        /// <summary>The screen's DPI against 96.</summary>
        public static double DpiScaleFactor
        {
            get
            {
                using (var graphics = Graphics.FromHwnd(System.IntPtr.Zero))
                {
                    return graphics.DpiX / 96d;
                }
            }
        }

        /// <summary>The icon's image of the given size (at 96 DPI) scaled to the screen's DPI, as an icon.</summary>
        public static Icon GetScaledSingleFrameIconFromIcon(Icon icon, Size size)
        {
            if (icon == null)
            {
                return null;
            }

            var scaled = GetScaledSize(size);
            return new Icon(icon, scaled.Width, scaled.Height);
        }

        /// <summary>The value scaled from 96 DPI to the screen's DPI.</summary>
        public static int GetScaledValue(this int value)
        {
            using (var graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                return (int)System.Math.Round(value * graphics.DpiX / 96f);
            }
        }

        /// <summary>The icon in the given size (at 96 DPI) scaled to the screen's DPI.</summary>
        public static Bitmap GetScaledImageFromIcon(Icon icon, Size size)
        {
            if (icon == null)
            {
                return null;
            }

            var scaled = GetScaledSize(size);
            using (var sized = new Icon(icon, scaled.Width, scaled.Height))
            {
                return sized.ToBitmap();
            }
        }

        /// <summary>The size scaled from 96 DPI to the screen's DPI.</summary>
        public static Point GetScaledPoint(Point point) => new Point(GetScaledValue(point.X), GetScaledValue(point.Y));

        public static Size GetScaledSize(Size size) => new Size(GetScaledValue(size.Width), GetScaledValue(size.Height));

        public static Bitmap GetScaledImageFromIcon(this Icon icon)
        {
            if (icon == null)
            {
                return null;
            }

            float dpi;
            using (var graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                dpi = graphics.DpiX;
            }

            var side = (int)(icon.Width * dpi / 96f);
            using (var sized = new Icon(icon, side, side))
            {
                return sized.ToBitmap();
            }
        }
    }
}
