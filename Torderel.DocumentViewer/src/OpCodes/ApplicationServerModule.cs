/*
 * Defines the ApplicationServer module's services-side trace codes: a general one (1), Start (2)
 * and Shutdown (3). Each comes from Create with Component.Services, which is 2.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ApplicationServerModule : ServiceComponent
    {
        private new const Module MODULE = Module.ApplicationServer;

        public static readonly OPCode ApplicationServer = Create(1);

        public static readonly OPCode Start = Create(2);

        public static readonly OPCode Shutdown = Create(3);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
