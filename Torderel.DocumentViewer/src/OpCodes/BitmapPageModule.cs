/*
 * Defines the BitmapPage module's client-side trace code for loading page content. Create builds
 * it from number 1 plus the fixed domain, application, Client and module parts.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class BitmapPageModule : ViewerComponent
    {
        private const Module MODULE = Module.BitmapPage;

        public static readonly OPCode LoadPageContent = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
