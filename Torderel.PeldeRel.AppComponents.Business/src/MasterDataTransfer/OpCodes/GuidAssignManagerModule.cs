/*
 * Trace codes of the GuidAssignManager (module BusinessGuidAssignManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Create turns each field's number into an OPCode that shares this class's MODULE and the
    /// inherited COMPONENT. The eleven fields are therefore set apart only by their numbers, 1 to
    /// 11.
    /// </summary>
    public sealed class GuidAssignManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessGuidAssignManager;

        /// <summary>
        /// The numbers follow declaration order. A new field takes 12, and reusing a number would
        /// merge two steps in the trace.
        /// </summary>
        public static readonly OPCode CheckNeedsGuidAssignment = Create(1);
        public static readonly OPCode CheckGuidAssignmentAllowed = Create(2);
        public static readonly OPCode ExecuteAssignGuid = Create(3);
        public static readonly OPCode BranchDataConsistency = Create(4);
        public static readonly OPCode UpdateGuidAssignmentSuccess = Create(5);
        public static readonly OPCode AssignCompaniesAndStructures = Create(6);
        public static readonly OPCode SaveCompany = Create(7);
        public static readonly OPCode SaveBranches = Create(8);
        public static readonly OPCode SaveCostCentres = Create(9);
        public static readonly OPCode SaveSubjectGroupes = Create(10);
        public static readonly OPCode AssignGuidForClients = Create(11);

        /// <summary>
        /// The tags default to None, and no field here overrides them.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
