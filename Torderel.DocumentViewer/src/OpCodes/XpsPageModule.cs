/*
 * Defines the client-side trace code, number 1, that the XpsPage module uses when getting a page
 * root completes. Create supplies every part except the number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class XpsPageModule : ViewerComponent
    {
        private const Module MODULE = Module.XpsPage;

        public static readonly OPCode PageContentGetPageRootCompleted = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
