/*
 * Defines a client-side SendDocumentAsEmail trace code. EmlHelperModule has a code with the same
 * name and number, and the two differ only in the module value passed to OPCode.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class MapiHelperModule : ViewerComponent
    {
        private const Module MODULE = Module.MapiHelper;

        public static readonly OPCode SendDocumentAsEmail = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
