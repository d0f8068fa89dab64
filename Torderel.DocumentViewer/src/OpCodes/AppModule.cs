/*
 * Defines the client-side trace code for an unhandled dispatcher exception. Create fills in domain
 * VW, the application, Component.Client (1) and this module, so each field supplies only its
 * number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AppModule : ViewerComponent
    {
        private const Module MODULE = Module.AppModule;

        public static readonly OPCode AppDispatcherUnhandledException = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
