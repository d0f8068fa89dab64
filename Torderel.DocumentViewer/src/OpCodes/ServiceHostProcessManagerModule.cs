/*
 * Defines services-side codes for the service host process manager: setting the init state (1),
 * Start (2) and Stop (3). Create builds all three with Component.Services and this module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ServiceHostProcessManagerModule : ServiceComponent
    {
        private new const Module MODULE = Module.ServiceHostProcessManager;

        public static readonly OPCode SetToInitState = Create(1);

        public static readonly OPCode Start = Create(2);

        public static readonly OPCode Stop = Create(3);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
