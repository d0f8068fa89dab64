/*
 * Declares five codes for the viewer component's BitmapSourceExtensions module. Like
 * BitmapExtensionsModule, it derives from ViewerComponent, so its module number comes from that
 * base's enum and not from the services list.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class BitmapSourceExtensionsModule : ViewerComponent
    {
        private const Module MODULE = Module.BitmapSourceExtensions;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Each field has a fixed number from 1 to 5. Adding new codes at the end keeps the
        /// existing numbers, and the events they identify, stable.
        /// </summary>
        public static readonly OPCode ToJpegBytes = Create(1);
        public static readonly OPCode ToPngBytes = Create(2);
        public static readonly OPCode Rotate = Create(3);
        public static readonly OPCode CropImage = Create(4);
        public static readonly OPCode ToBitmap = Create(5);
    }
}
