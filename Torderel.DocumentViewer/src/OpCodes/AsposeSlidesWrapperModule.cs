/*
 * Defines services-side codes for saving slides output to TIFF (1) or PDF (2). They mirror
 * AsposeWordConverterAdapterModule's codes and differ only in the module passed to OPCode.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AsposeSlidesWrapperModule : ServiceComponent
    {
        private new const Module MODULE = Module.AsposeSlidesWrapper;

        public static readonly OPCode SaveToTiffFile = Create(1);

        public static readonly OPCode SaveToPdfFile = Create(2);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
