/*
 * Defines two client-side codes of the DpiAwareImage module: 1 for getting an image from a path
 * and 2 for the best size for a DPI. The same Create helper builds both.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class DpiAwareImageModule : ViewerComponent
    {
        private const Module MODULE = Module.DpiAwareImage;

        public static readonly OPCode GetImageFromPath = Create(1);

        public static readonly OPCode GetBestSizeForDpi = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
