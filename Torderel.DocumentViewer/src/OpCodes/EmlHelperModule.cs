/*
 * Defines the EmlHelper module's SendDocumentAsEmail code, number 1. It matches MapiHelperModule's
 * code in every part except the module, which keeps the two apart.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class EmlHelperModule : ViewerComponent
    {
        private const Module MODULE = Module.EmlHelper;

        public static readonly OPCode SendDocumentAsEmail = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
