/*
 * Defines the services-side trace code, number 1, for extracting attachments. Create packs it with
 * domain VW, the application, Component.Services and the AttachmentExtractionHelper module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AttachmentExtractionHelperModule : ServiceComponent
    {
        private new const Module MODULE = Module.AttachmentExtractionHelper;

        public static readonly OPCode ExtractAttachments = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
