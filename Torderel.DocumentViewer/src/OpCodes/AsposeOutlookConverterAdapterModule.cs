/*
 * Defines six services-side codes, 1 to 6, for the Outlook converter adapter: reading a mail
 * message, getting the document, saving to bytes, TIFF or PDF, and getting attachments.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AsposeOutlookConverterAdapterModule : ServiceComponent
    {
        private new const Module MODULE = Module.AsposeOutlookConverterAdapter;

        public static readonly OPCode GetMailMessage = Create(1);

        public static readonly OPCode GetDocument = Create(2);

        public static readonly OPCode SaveToBytes = Create(3);

        public static readonly OPCode SaveToTiffFile = Create(4);

        public static readonly OPCode SaveToPdfFile = Create(5);

        public static readonly OPCode GetAttachments = Create(6);

        /// <summary>
        /// Every field passes only its number, so the tags are None for all six codes.
        /// </summary>
        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
