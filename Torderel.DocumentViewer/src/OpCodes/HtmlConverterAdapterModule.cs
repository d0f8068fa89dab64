/*
 * Defines the services-side SaveToTiffFile code, number 1. Create casts the module constant to
 * byte, and the compiler checks that cast, so a module value above 255 would not build.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class HtmlConverterAdapterModule : ServiceComponent
    {
        private new const Module MODULE = Module.HtmlConverterAdapter;

        public static readonly OPCode SaveToTiffFile = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
