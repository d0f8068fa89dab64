// Stand-in for the vendor framework's font scaling: the default font of its forms (the system's message-box font).
namespace Torderel.Framework.Windows.Forms
{
    using System.Drawing;

    public static class FontScaling
    {
        public static Font DefaultFont => SystemFonts.MessageBoxFont ?? SystemFonts.DefaultFont;
    }
}
