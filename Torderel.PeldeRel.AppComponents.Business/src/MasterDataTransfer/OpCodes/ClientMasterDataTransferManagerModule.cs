/*
 * Trace codes of the ClientMasterDataTransferManager (module BusinessClientMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// The static fields are created on first use of the class through Create. Create combines the
    /// inherited COMPONENT, this class's MODULE and a per-field number into an OPCode, so client
    /// traces differ from other modules' traces by module and from each other by number.
    /// </summary>
    public sealed class ClientMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        /// <summary>
        /// A constant, so the field initialisers can use it no matter where it stands.
        /// </summary>
        private const Module MODULE = Module.BusinessClientMasterDataTransferManager;

        /// <summary>
        /// The numbers run from 1 to 19 without gaps in declaration order. The next free code is
        /// 20, and changing an existing number changes what its traces carry.
        /// </summary>
        public static readonly OPCode ExecuteMasterDataTransfer = Create(1);
        public static readonly OPCode TransferClientAsXml = Create(2);
        public static readonly OPCode PackageSizeXml = Create(3);
        public static readonly OPCode ClientListToXml = Create(4);
        public static readonly OPCode TransferMultipleClients = Create(5);
        public static readonly OPCode SaveClientPackageAsXml = Create(6);
        public static readonly OPCode TransferSingleClient = Create(7);
        public static readonly OPCode RefreshRedundantRelationClient = Create(8);
        public static readonly OPCode RefreshRedundantRelationClients = Create(9);
        public static readonly OPCode GetClient = Create(10);
        public static readonly OPCode GetClientList = Create(11);
        public static readonly OPCode GetClientGroupForClient = Create(12);
        public static readonly OPCode GetClientGroupForClientList = Create(13);
        public static readonly OPCode SaveClientGrouptoDms = Create(14);
        public static readonly OPCode SaveClientToDms = Create(15);
        public static readonly OPCode GetClientByGuid = Create(16);
        public static readonly OPCode SetClientGroupToClient = Create(17);
        public static readonly OPCode SetRelevantData = Create(18);
        public static readonly OPCode SetPropertyTransAllClientsOk = Create(19);

        /// <summary>
        /// No field passes tags, so all of them carry OPCodeTags.None. Every argument except code
        /// is fixed for the class.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
