/*
 * Trace codes of the OrderMasterDataTransferManager (module BusinessOrderMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// On first use of the class, Create turns each field's number, from 1 to 20, into an OPCode
    /// carrying the inherited COMPONENT and this MODULE. Within the module, the number is the only
    /// thing that distinguishes two order traces.
    /// </summary>
    public sealed class OrderMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        /// <summary>
        /// A constant, available to the static initialisers regardless of their order.
        /// </summary>
        private const Module MODULE = Module.BusinessOrderMasterDataTransferManager;

        /// <summary>
        /// The numbers follow declaration order without gaps. A new field takes 21, and renumbering
        /// a field changes the code emitted for that step.
        /// </summary>
        public static readonly OPCode ExecuteMasterDataTransfer = Create(1);
        public static readonly OPCode TransferSingleOrder = Create(2);
        public static readonly OPCode TransferMultipleOrders = Create(3);
        public static readonly OPCode TransferOrderAsXml = Create(4);
        public static readonly OPCode PackageSizeXml = Create(5);
        public static readonly OPCode OrderListToXml = Create(6);
        public static readonly OPCode TransferAllOrders = Create(7);
        public static readonly OPCode TransferAllOrderFilterOrderYear = Create(8);
        public static readonly OPCode TransferAllOrderFilterHavingCaseFile = Create(9);
        public static readonly OPCode TransferChangedOrders = Create(10);
        public static readonly OPCode TransferOrdersReferencingClient = Create(11);
        public static readonly OPCode TransferOrdersForYearNumbers = Create(12);
        public static readonly OPCode TransferOrdersForReferencingClients = Create(13);
        public static readonly OPCode TransferOrder = Create(14);
        public static readonly OPCode TransferOrders = Create(15);
        public static readonly OPCode SaveOrderPackageAsXml = Create(16);
        public static readonly OPCode SaveOrderToDms = Create(17);
        public static readonly OPCode SetPropertyTransAllOrdersOk = Create(18);
        public static readonly OPCode SetPropertyTransChangedOrdersOk = Create(19);
        public static readonly OPCode SetRelevantData = Create(20);

        /// <summary>
        /// None of the fields passes tags, so each code carries OPCodeTags.None. Every argument
        /// other than code is shared by the whole class.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
