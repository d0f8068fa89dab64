/*
 * Trace codes of the Infrastructure module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class InfrastructureModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.Infrastructure, code, tags);
            }

            public static readonly OPCode DflEnvironmentAdapterConnect = Create(1);
        }
    }
}
