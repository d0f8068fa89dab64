/*
 * Defines the services-side Start (1) and Stop (2) trace codes of the ServiceHostAdapter module.
 * The new modifiers make MODULE and Create hide any inherited members with the same names.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ServiceHostAdapterModule : ServiceComponent
    {
        private new const Module MODULE = Module.ServiceHostAdapter;

        public static readonly OPCode Start = Create(1);

        public static readonly OPCode Stop = Create(2);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
