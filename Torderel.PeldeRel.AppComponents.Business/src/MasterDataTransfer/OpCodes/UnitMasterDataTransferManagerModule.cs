/*
 * Trace codes of the UnitMasterDataTransferManager (module BusinessUnitMasterDataTransferManager of the bulk data transfer work item component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes
{
    /// <summary>
    /// Create builds the eight codes, numbered 1 to 8, when the class is first used. Each combines
    /// the inherited COMPONENT, this MODULE and the field's number, and that number alone sets one
    /// unit trace apart from another.
    /// </summary>
    public sealed class UnitMasterDataTransferManagerModule : MasterDataTransferComponent
    {
        private const Module MODULE = Module.BusinessUnitMasterDataTransferManager;

        /// <summary>
        /// The numbers follow declaration order without gaps. A new field takes 9, and changing a
        /// number changes the code its traces carry.
        /// </summary>
        public static readonly OPCode ExecuteMasterDataTransfer = Create(1);
        public static readonly OPCode TransferSingleUnit = Create(2);
        public static readonly OPCode TransferMultipleUnits = Create(3);
        public static readonly OPCode GetUnit = Create(4);
        public static readonly OPCode GetUnitList = Create(5);
        public static readonly OPCode SaveUnitToDms = Create(6);
        public static readonly OPCode SetRelevantData = Create(7);
        public static readonly OPCode DeleteDuplicateUnitsByNumber = Create(8);

        /// <summary>
        /// Only code varies, and every field carries OPCodeTags.None.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
