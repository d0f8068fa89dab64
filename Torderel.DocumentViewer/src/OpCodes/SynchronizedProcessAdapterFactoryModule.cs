/*
 * Defines the services-side code, number 1, for creating a new adapter from a path. Unlike the
 * client-side SynchronizedProcessAdapterModule, it passes Component.Services (2).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class SynchronizedProcessAdapterFactoryModule : ServiceComponent
    {
        private new const Module MODULE = Module.SynchronizedProcessAdapterFactory;

        public static readonly OPCode CreateNewFromPath = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
