/*
 * Trace codes of the master-data transfer's helpers (module BusinessMasterDataTransferHelper of the bulk data transfer
 * work item component): an exception recorded before it is thrown, an XML package dumped after its save failed.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes
{
    public sealed class MasterDataTransferHelperModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessMasterDataTransferHelper;

        public static readonly OPCode TraceException = Create(1);
        public static readonly OPCode DumpXml = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
