/*
 * Trace codes of the CaseFileMasterDataTransferManager (module BusinessCaseFileMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Each public field is built once, when the class is first used, by passing its own number to
    /// Create. Create stamps every code with the module constant declared here and with COMPONENT,
    /// which is inherited from MasterDataTransferComponent. The fields are told apart only by that
    /// number, so the name of each field is the only link between a code and the case-file step it
    /// marks.
    /// </summary>
    public sealed class CaseFileMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        /// <summary>
        /// MODULE is a compile-time constant, so it already holds its value when the static fields
        /// below are initialised in textual order.
        /// </summary>
        private const Module MODULE = Module.BusinessCaseFileMasterDataTransferManager;

        /// <summary>
        /// The codes run from 1 to 25 in declaration order with no gaps. A new step takes the next
        /// free number, 26. Renumbering an existing field changes the code that its traces carry,
        /// and giving two fields the same number would make their traces impossible to tell apart.
        /// </summary>
        public static readonly OPCode ExecuteMasterDataTransfer = Create(1);
        public static readonly OPCode TransferMultipleCaseFile = Create(2);
        public static readonly OPCode TransferSingleCaseFile = Create(3);
        public static readonly OPCode CaseFileListToXml = Create(4);
        public static readonly OPCode RefreshRelationToCaseFile = Create(5);
        public static readonly OPCode RefreshRelationToCaseFiles = Create(6);
        public static readonly OPCode TransferAllCaseFiles = Create(7);
        public static readonly OPCode TransferAllCaseFileFilterActiveCaseFile = Create(8);
        public static readonly OPCode TransferChangedCaseFiles = Create(9);
        public static readonly OPCode TransferSpecificCaseFiles = Create(10);
        public static readonly OPCode TransferCaseFiles = Create(11);
        public static readonly OPCode SaveCaseFilePackageAsXml = Create(12);
        public static readonly OPCode TranserReferencedDataFromPackage = Create(13);
        public static readonly OPCode SaveCaseFileAndCaseFileReferenceToDms = Create(14);
        public static readonly OPCode SaveCaseFileToDms = Create(15);
        public static readonly OPCode SaveCaseFileReferenceToDms = Create(16);
        public static readonly OPCode SetPropertyTransAllCaseFilesOk = Create(17);
        public static readonly OPCode SetPropertyTransChangedCaseFilesOk = Create(18);
        public static readonly OPCode SetCaseFileSyncDate = Create(19);
        public static readonly OPCode GetCaseFileByNumberWithGuids = Create(20);
        public static readonly OPCode SetRelevantDataToCaseFileReference = Create(21);
        public static readonly OPCode SetRelevantData = Create(22);
        public static readonly OPCode TransferCaseFileAsXml = Create(23);
        public static readonly OPCode PackageSizeXml = Create(24);
        public static readonly OPCode GetAverageCaseFilePackageSize = Create(25);

        /// <summary>
        /// Every field here takes the default tag OPCodeTags.None. Only the code argument varies
        /// between calls: the domain DMS, the fixed 9, COMPONENT and MODULE are the same for the
        /// whole class.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
