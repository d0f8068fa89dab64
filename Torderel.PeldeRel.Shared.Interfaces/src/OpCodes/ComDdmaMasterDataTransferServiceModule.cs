/*
 * Trace codes of the ComDdmaMasterDataTransferService module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class ComDdmaMasterDataTransferServiceModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.ComDdmaMasterDataTransferService, code, tags);
            }

            public static readonly OPCode GetDdmaMasterDataTransferService = Create(1);

            public static readonly OPCode GetClient = Create(2);

            public static readonly OPCode GetOrder = Create(3);

            public static readonly OPCode GetCaseFile = Create(4);
        }
    }
}
