/*
 * Defines the services-side codes for saving a Word converter result to TIFF (1) or PDF (2).
 * AsposeSlidesWrapperModule uses the same names and numbers, and only the module value separates
 * them.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AsposeWordConverterAdapterModule : ServiceComponent
    {
        private new const Module MODULE = Module.AsposeWordConverterAdapter;

        public static readonly OPCode SaveToTiffFile = Create(1);

        public static readonly OPCode SaveToPdfFile = Create(2);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
