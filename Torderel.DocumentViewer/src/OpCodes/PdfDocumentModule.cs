/*
 * Declares operation codes 1 to 5 for module 10 of the services component, each with the default
 * tag None.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class PdfDocumentModule : ServiceComponent
    {
        private const Module MODULE = Module.PdfDocument;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// The field keeps its spelling as it stands. Only the number 1 reaches OPCode, so renaming
        /// the field would not change the emitted code.
        /// </summary>
        public static readonly OPCode GeTiffDocumentFromPage = Create(1);
        public static readonly OPCode GetAttachments = Create(2);
        public static readonly OPCode GetPdfAnnotations = Create(3);
        public static readonly OPCode PrintFit = Create(4);
        public static readonly OPCode SaveInto = Create(5);
    }
}
