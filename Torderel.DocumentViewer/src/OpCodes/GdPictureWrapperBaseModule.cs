/*
 * Defines one services-side code, number 1, for throwing a converting exception. Create adds the
 * fixed domain, application, Component.Services and GdPictureWrapperBase module around that
 * number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class GdPictureWrapperBaseModule : ServiceComponent
    {
        private new const Module MODULE = Module.GdPictureWrapperBase;

        public static readonly OPCode ThrowConvertingException = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
