// Stand-in for the vendor framework's DPI drawing helper: an icon as a bitmap of the icon size scaled to the screen's DPI.
namespace Torderel.Framework.Windows.Forms
{
    using System.Drawing;

    public static class DpiDrawUtil
    {
        public static Image GetScaledImageFromIcon(Icon icon)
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
