/*
 * Trace codes of the ContextContainer module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class ContextContainerModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.ContextContainer, code, tags);
            }

            public static readonly OPCode Serialize = Create(1);

            public static readonly OPCode Deserialize = Create(2);
        }
    }
}
