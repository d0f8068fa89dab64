/*
 * Defines the Bootstrapper module's single services-side Start code, number 1. Create pairs it
 * with domain VW, the application, Component.Services and the module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class BootstrapperModule : ServiceComponent
    {
        private new const Module MODULE = Module.Bootstrapper;

        public static readonly OPCode Start = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
