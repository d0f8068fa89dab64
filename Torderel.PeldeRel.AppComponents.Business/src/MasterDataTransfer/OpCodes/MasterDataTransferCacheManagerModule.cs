/*
 * Trace codes of the MasterDataTransferCacheManager (module BusinessMasterDataTransferCacheManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Create builds each of the 38 codes once, on first use of the class, from the inherited
    /// COMPONENT, this MODULE and the field's own number. Within the module only that number sets
    /// one code apart from another. The names group the codes into adding, clearing, size checks
    /// and lookups for each cache, but those groups are not kept together in the numbering.
    /// </summary>
    public sealed class MasterDataTransferCacheManagerModule : MasterDataTransferComponent
    {
        /// <summary>
        /// A compile-time constant, so its value is ready for every initialiser below.
        /// </summary>
        private const Module MODULE = Module.BusinessMasterDataTransferCacheManager;

        /// <summary>
        /// The numbers run from 1 to 38 without gaps, strictly in declaration order. A new field
        /// takes 39, and changing a number changes the code that its traces carry.
        /// </summary>
        public static readonly OPCode AddCompanyToCacheAndSddCache = Create(1);
        public static readonly OPCode AddCompanyToCache = Create(2);
        public static readonly OPCode ClearAllCompanyCache = Create(3);
        public static readonly OPCode AddBranchToCache = Create(4);
        public static readonly OPCode ClearBranchCache = Create(5);
        public static readonly OPCode AddSubjectGroupToCache = Create(6);
        public static readonly OPCode ClearSubjectGroupCache = Create(7);
        public static readonly OPCode AddCostCentreToCache = Create(8);
        public static readonly OPCode ClearCostCentreCache = Create(9);
        public static readonly OPCode AddClientToCache = Create(10);
        public static readonly OPCode AddUnitToCache = Create(11);
        /// <summary>
        /// Codes 12 to 18 are the checks on maximum element counts, one per cache. The clear
        /// operations for clients, orders, units and clerks follow them as 19 to 22 rather than
        /// standing next to their add codes.
        /// </summary>
        public static readonly OPCode CompanyCacheCheckMaxElementsCount = Create(12);
        public static readonly OPCode BranchCacheCheckMaxElementsCount = Create(13);
        public static readonly OPCode SubjectGroupCacheCheckMaxElementsCount = Create(14);
        public static readonly OPCode CostCentreCacheCheckMaxElementsCount = Create(15);
        public static readonly OPCode ClientCacheCheckMaxElementsCount = Create(16);
        public static readonly OPCode OrderCacheCheckMaxElementsCount = Create(17);
        public static readonly OPCode UnitCacheCheckMaxElementsCount = Create(18);
        public static readonly OPCode ClearClientCache = Create(19);
        public static readonly OPCode ClearOrderCache = Create(20);
        public static readonly OPCode ClearAllUnitCache = Create(21);
        public static readonly OPCode ClearClerkCache = Create(22);
        /// <summary>
        /// Codes 23 to 26 are the lookups by GUID for company, branch, subject group and cost
        /// centre. The client lookup comes later, as 28.
        /// </summary>
        public static readonly OPCode GetCompanyByGuid = Create(23);
        public static readonly OPCode GetBranchByGuid = Create(24);
        public static readonly OPCode GetSubjectGroupByGuid = Create(25);
        public static readonly OPCode GetCostCentreByGuid = Create(26);
        public static readonly OPCode TransferClients = Create(27);
        public static readonly OPCode GetClientByGuid = Create(28);
        public static readonly OPCode AddClientToSddCache = Create(29);
        public static readonly OPCode SddCacheContainsClient = Create(30);
        public static readonly OPCode GetOrderByYearNumber = Create(31);
        public static readonly OPCode AddOrderToSddCache = Create(32);
        public static readonly OPCode SddCacheContainsOrder = Create(33);
        public static readonly OPCode TransferOrders = Create(34);
        public static readonly OPCode AddOrderToCache = Create(35);
        public static readonly OPCode GetUnitByNumber = Create(36);
        public static readonly OPCode InitAllClerksFromDataProvider = Create(37);
        public static readonly OPCode GetClerkByGuidFromDataProvider = Create(38);

        /// <summary>
        /// Every field takes the default OPCodeTags.None. The domain DMS, the fixed 9, COMPONENT
        /// and MODULE are identical for all 38 codes.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
