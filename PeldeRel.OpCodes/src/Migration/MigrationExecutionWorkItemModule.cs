/*
 * Op codes of the migration's MigrationExecutionWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 9 (MigrationExecutionWorkItem) under component
    /// 23; codes run from 1 to 30 without gaps, each field taking the next number in declaration
    /// order.
    /// </summary>
    public sealed class MigrationExecutionWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// Module 9 is cast to int in Create and is what separates these values from same-named
        /// ones in other modules.
        /// </summary>
        private const Module MODULE = Module.MigrationExecutionWorkItem;

        public static readonly OPCode UpdateDocumentErrorStatistics = Create(1);

        public static readonly OPCode GetDistinctDocumentCount = Create(2);

        public static readonly OPCode GetCategorizeErrors = Create(3);

        public static readonly OPCode FireMigrationFinished = Create(4);

        public static readonly OPCode SetExcludeFlagOfDocuments = Create(5);

        /// <summary>
        /// This is code 6 here but code 7 in MigrationControlServiceModule, which also uses module
        /// 13 instead of 9.
        /// </summary>
        public static readonly OPCode StartMigrationForDocumentListWithRequirementsCheck = Create(6);

        /// <summary>
        /// PauseMigrationManual (7) and PauseMigration (8) are two distinct values.
        /// </summary>
        public static readonly OPCode PauseMigrationManual = Create(7);

        public static readonly OPCode PauseMigration = Create(8);

        public static readonly OPCode StartDeltaMigration = Create(9);

        public static readonly OPCode GetDeltaMigrationReport = Create(10);

        /// <summary>
        /// StartDeltaMigrationAndUpdateState (11) and its Continuation (27) are far apart in
        /// number, because numbers follow declaration order and not name.
        /// </summary>
        public static readonly OPCode StartDeltaMigrationAndUpdateState = Create(11);

        public static readonly OPCode TransferArp = Create(12);

        public static readonly OPCode SaveConfirmation = Create(13);

        public static readonly OPCode SaveSetting = Create(14);

        public static readonly OPCode AddDocumentsToMigrationActionList = Create(15);

        public static readonly OPCode RemoveDocumentsFromMigrationActionList = Create(16);

        public static readonly OPCode GenerateFulltextForAllDocuments = Create(17);

        public static readonly OPCode UpdateInPeaKniggeReferences = Create(18);

        public static readonly OPCode RemovePeaServerNameFromDb = Create(19);

        public static readonly OPCode CleanImportPath = Create(20);

        public static readonly OPCode DeleteImportPathInNotActiveDataPaths = Create(21);

        public static readonly OPCode UpdateMailRetrieveMode = Create(22);

        public static readonly OPCode WriteDmsClassicDeactivatedFlag = Create(23);

        public static readonly OPCode StartMigrationAndUpdateState = Create(24);

        public static readonly OPCode StartMigrationTask = Create(25);

        public static readonly OPCode StartMigrationWithDocumentListTask = Create(26);

        public static readonly OPCode StartDeltaMigrationAndUpdateStateContinuation = Create(27);

        public static readonly OPCode ExecuteDeltaMigration = Create(28);

        public static readonly OPCode OnMigrationFinished = Create(29);

        public static readonly OPCode RecordRtt = Create(30);

        /// <summary>
        /// Create(30) gives OPCode(DOMAIN, (int)APPLICATION, 23, 9, 30, 0) for RecordRtt; a new op
        /// code here takes 31.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
