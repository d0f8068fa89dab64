/*
 * Trace codes of the ProtocolMasterDataTransferManager (module BusinessProtocolMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Create builds the four codes, numbered 1 to 4, once on first use, from the inherited
    /// COMPONENT, this MODULE and the field's number.
    /// </summary>
    public sealed class ProtocolMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessProtocolMasterDataTransferManager;

        /// <summary>
        /// ProtocolMasterDataTransferManager opens its trace scope with this code in all three
        /// header methods, including HeaderObjectText.
        /// </summary>
        public static readonly OPCode HeaderObject = Create(1);
        public static readonly OPCode ProtcolAndResultError = Create(2);
        public static readonly OPCode ProtcolAndResultWarningObject = Create(3);
        public static readonly OPCode ProtokollAndSetCounts = Create(4);

        /// <summary>
        /// The tags default to None, and no field overrides them.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
