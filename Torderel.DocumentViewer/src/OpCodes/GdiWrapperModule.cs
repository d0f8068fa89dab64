/*
 * Defines the GdiWrapper module's one services-side trace code. Create casts the application,
 * Component.Services (2) and the module, then passes them with the running number to the OPCode
 * constructor.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class GdiWrapperModule : ServiceComponent
    {
        private const Module MODULE = Module.GdiWrapper;

        public static readonly OPCode CreateFromHBitmap = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
