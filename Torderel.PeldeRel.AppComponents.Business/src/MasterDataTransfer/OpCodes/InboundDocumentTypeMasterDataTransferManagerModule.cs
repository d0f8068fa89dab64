/*
 * Trace codes of the InboundDocumentTypeMasterDataTransferManager (module BusinessInboundDocumentTypeMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Create builds the four codes, numbered 1 to 4, from the inherited COMPONENT, this module and
    /// each field's number when the class is first used.
    /// </summary>
    public sealed class InboundDocumentTypeMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessInboundDocumentTypeMasterDataTransferManager;

        public static readonly OPCode ExecuteMasterDataTransfer = Create(1);
        public static readonly OPCode Delete = Create(2);
        public static readonly OPCode SaveInboundDocumentTypeToDms = Create(3);
        public static readonly OPCode SetRelevantData = Create(4);

        /// <summary>
        /// Only code differs between the fields. A fifth field would take 5 and keep the default
        /// None tag.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
