/*
 * Defines the TestConfig module's single client-side trace code, number 1. The private Create
 * helper adds the shared domain, application, Client component and module to that number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class TestConfigModule : ViewerComponent
    {
        private const Module MODULE = Module.TestConfig;

        public static readonly OPCode GetTypeOfRemoteFile = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
