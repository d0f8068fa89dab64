/*
 * Trace codes of the CompanyAndStructureMasterDataTransferManager and of the company-and-structure steps of the
 * GuidAssignManager (module BusinessCompanyAndStructureMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    public sealed class CompanyAndStructureMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessCompanyAndStructureMasterDataTransferManager;

        public static readonly OPCode SetRelevantData = Create(1);
        public static readonly OPCode ExecuteMasterDataTransfer = Create(2);
        public static readonly OPCode GetCompanyList = Create(3);
        public static readonly OPCode SaveCompanyToDms = Create(4);
        public static readonly OPCode SaveStructureToDms = Create(5);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
