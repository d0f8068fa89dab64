/*
 * Defines two client-side trace codes for loading a document: 1 loads from a file and 2 loads
 * otherwise. Both share domain, application, component and module, so only the number tells them
 * apart.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class DownloadableDocumentPartModule : ViewerComponent
    {
        private const Module MODULE = Module.DownloadableDocumentPart;

        public static readonly OPCode LoadDocumentFromFile = Create(1);

        public static readonly OPCode LoadDocument = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
