/*
 * Declares codes 1 to 4 for the viewer component's DocumentViewer module. DocumentViewer is also
 * the name of the domain, but here it is the module member, which is a separate part of each code.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class DocumentViewerModule : ViewerComponent
    {
        private const Module MODULE = Module.DocumentViewer;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode ActiveDocumentChanged = Create(1);
        public static readonly OPCode ActiveDocumentPartChanged = Create(2);
        public static readonly OPCode PageViewerItemCreated = Create(3);
        public static readonly OPCode Dispose = Create(4);
    }
}
