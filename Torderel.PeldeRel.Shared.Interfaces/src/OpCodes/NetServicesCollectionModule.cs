/*
 * Trace codes of the NetServicesCollection module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class NetServicesCollectionModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.NetServicesCollection, code, tags);
            }

            public static readonly OPCode TriggerGarbageCollection = Create(1);

            public static readonly OPCode ShutdownApplication = Create(2);
        }
    }
}
