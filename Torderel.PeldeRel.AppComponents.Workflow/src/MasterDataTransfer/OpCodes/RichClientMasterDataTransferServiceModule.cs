/*
 * Trace codes of the RichClientMasterDataTransferService (module RichClientMasterDataTransferService of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes
{
    public sealed class RichClientMasterDataTransferServiceModule : MasterDataTransferComponent
    {
        /// <summary>
        /// GetClient, GetOrder and GetCaseFile below have the same names and numbers as the
        /// DownstreamArchiving codes and differ from them only in this MODULE.
        /// </summary>
        private const Module MODULE = Module.RichClientMasterDataTransferService;

        public static readonly OPCode GetClient = Create(1);
        public static readonly OPCode GetOrder = Create(2);
        public static readonly OPCode GetCaseFile = Create(3);

        /// <summary>
        /// Passes the tags through unchanged, so a new code can be given OPCodeTags through its
        /// second argument.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
