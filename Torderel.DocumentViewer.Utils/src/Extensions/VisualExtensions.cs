/*
 * Renders a visual into a frozen 32-bit bitmap at a chosen dpi. The size in 1/96-inch units
 * becomes size / 96 × dpi pixels, truncated, so 793.7 wide at 300 dpi gives 2480 pixels. A null
 * target returns null.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class VisualExtensions
    {
        public static BitmapSource RenderBitmap(this Visual target, double width, double height, int dpi)
        {
            if (target == null)
                return null;

            var renderTargetBitmap = new RenderTargetBitmap((int)(width / 96.0 * dpi), (int)(height / 96.0 * dpi), dpi, dpi, PixelFormats.Pbgra32);
            
            renderTargetBitmap.Render(target);
            return renderTargetBitmap.TryFreeze();
        }

    }
}
