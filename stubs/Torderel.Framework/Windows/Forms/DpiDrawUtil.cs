// Stand-in for the framework's DPI helper: scales values and icons by the screen's DPI against 96.
namespace Torderel.Framework.Windows.Forms
{
    using System;
    using System.Drawing;

    public static class DpiDrawUtil
    {
        public static float Factor
        {
            get
            {
                try
                {
                    using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        return graphics.DpiX / 96F;
                    }
                }
                catch (Exception)
                {
                    return 1F;
                }
            }
        }

        public static int GetScaledValue(int value) => (int)Math.Round(value * Factor);

        public static Image GetScaledImageFromIcon(Icon icon)
        {
            if (icon == null)
            {
                return null;
            }

            var size = GetScaledValue(16);
            using (var sized = new Icon(icon, size, size))
            {
                return sized.ToBitmap();
            }
        }
    }
}
