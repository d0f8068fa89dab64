/*
 * Op codes of the migration's MigrationWorkItemAdapter module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 22 (MigrationWorkItemAdapter) under component
    /// 23; codes run from 1 to 32 without gaps, each field taking the next number in declaration
    /// order.
    /// </summary>
    public sealed class MigrationWorkItemAdapterModule : MigrationComponent
    {
        /// <summary>
        /// Cast to int in Create; Module lists MigrationWorkItemExportAdapter and
        /// MigrationWorkItemReadOnlyAdapter as 23 and 24, module numbers separate from this 22.
        /// </summary>
        private const Module MODULE = Module.MigrationWorkItemAdapter;

        public static readonly OPCode Init = Create(1);

        public static readonly OPCode AddErrorLogEntries = Create(2);

        public static readonly OPCode GetDeltaDocumentCount = Create(3);

        public static readonly OPCode GetEstimatedTimeForDocumentCount = Create(4);

        public static readonly OPCode Migrate = Create(5);

        public static readonly OPCode MigrateDelta = Create(6);

        public static readonly OPCode MigrateMissingDocuments = Create(7);

        public static readonly OPCode RequestPause = Create(8);

        public static readonly OPCode UpdateMigrationConfiguration = Create(9);

        public static readonly OPCode ResetMigrationConfiguration = Create(10);

        public static readonly OPCode TransferFieldMapping = Create(11);

        public static readonly OPCode SetAreaMappingConfiguration = Create(12);

        /// <summary>
        /// TransferArp is code 13 here and 12 in MigrationExecutionWorkItemModule under module 9;
        /// several names repeat there, such as CleanImportPath (17 against 20), and the module
        /// number keeps each pair apart.
        /// </summary>
        public static readonly OPCode TransferArp = Create(13);

        public static readonly OPCode UpdateFinalMetaData = Create(14);

        public static readonly OPCode GenerateFulltextForAllDocuments = Create(15);

        public static readonly OPCode SetOcrState = Create(16);

        public static readonly OPCode CleanImportPath = Create(17);

        public static readonly OPCode DeleteImportPathInNotActiveDataPaths = Create(18);

        public static readonly OPCode UpdateInPeaKniggeReferences = Create(19);

        public static readonly OPCode RemovePeaServerNameFromDb = Create(20);

        public static readonly OPCode InitializeMigrationWorkItem = Create(21);

        public static readonly OPCode CreateMigrationWorkItem = Create(22);

        public static readonly OPCode ConfigureSchedulerSettingsForActiveEnvironment = Create(23);

        public static readonly OPCode SaveServiceMode = Create(24);

        /// <summary>
        /// A value separate from InitializationWorkItemModule.OnMigrationStepFinished, which is
        /// code 3 of module 18.
        /// </summary>
        public static readonly OPCode MigrationWorkItemOnMigrationStepFinished = Create(25);

        public static readonly OPCode GetEquivalentMigrationLogs = Create(26);

        public static readonly OPCode MigrateDocumentsOnlyCurrentRevision = Create(27);

        public static readonly OPCode MigrateDocumentsWithoutMailRetrieve = Create(28);

        public static readonly OPCode MigrateDocumentsWithBlackMarker = Create(29);

        public static readonly OPCode ConfigureAreaNames = Create(30);

        public static readonly OPCode ConfigureAreaMappings = Create(31);

        /// <summary>
        /// Just code 32 of this module; it does not touch the DOMAIN constant that Create passes
        /// first.
        /// </summary>
        public static readonly OPCode GetDomain = Create(32);

        /// <summary>
        /// Create(32) gives OPCode(DOMAIN, (int)APPLICATION, 23, 22, 32, 0); a new op code here
        /// takes 33.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
