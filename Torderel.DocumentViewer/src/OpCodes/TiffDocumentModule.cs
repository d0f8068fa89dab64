/*
 * Declares codes 1 and 2 for module 11 of the services component. The page-level module 12 is a
 * separate class, and its numbering starts again at 1.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class TiffDocumentModule : ServiceComponent
    {
        private const Module MODULE = Module.TiffDocument;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode SelectPage = Create(1);
        public static readonly OPCode SaveToPdf = Create(2);
    }
}
