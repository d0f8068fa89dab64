/*
 * Trace codes of the MasterDataTransferManager (module BusinesMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// The two codes are built on first use through Create, from the inherited COMPONENT, this
    /// MODULE and the numbers 1 and 2.
    /// </summary>
    public sealed class MasterDataTransferManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinesMasterDataTransferManager;

        public static readonly OPCode CheckValidEnvironmentForMasterDataTransfer = Create(1);
        public static readonly OPCode ExecuteMasterDataTransfer = Create(2);

        /// <summary>
        /// Only the code argument varies, and the tags stay None.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
