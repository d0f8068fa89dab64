/*
 * Op codes of the migration's MigrationInfosBackupManager module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 10 (MigrationInfosBackupManager) under
    /// component 23, codes 1 to 17 without gaps.
    /// </summary>
    public sealed class MigrationInfosBackupManagerModule : MigrationComponent
    {
        private const Module MODULE = Module.MigrationInfosBackupManager;

        public static readonly OPCode SaveMigrationInfos = Create(1);

        /// <summary>
        /// RestoreLogFiles (2) and RestoreMigrationSettings (3) share names with
        /// ActivationWorkItemModule's codes 18 and 19, but module 10 against 17 keeps each pair of
        /// values apart.
        /// </summary>
        public static readonly OPCode RestoreLogFiles = Create(2);

        public static readonly OPCode RestoreMigrationSettings = Create(3);

        public static readonly OPCode SaveConfirmationsToFile = Create(4);

        public static readonly OPCode SaveDataPathToFile = Create(5);

        public static readonly OPCode SaveMigUsersToFile = Create(6);

        public static readonly OPCode SaveDocumentActionsToFile = Create(7);

        public static readonly OPCode SaveSettingsToFile = Create(8);

        public static readonly OPCode SaveExportResultToFile = Create(9);

        /// <summary>
        /// SaveToFile (10) is a value separate from the more specific save-to-file codes 4 to 9
        /// before it.
        /// </summary>
        public static readonly OPCode SaveToFile = Create(10);

        public static readonly OPCode SaveFilesInDb = Create(11);

        public static readonly OPCode StoreXmlFileInDb = Create(12);

        public static readonly OPCode GetFileContent = Create(13);

        public static readonly OPCode InsertIntoMigrationInfos = Create(14);

        public static readonly OPCode SaveMappingsInDb = Create(15);

        public static readonly OPCode SaveLogFilesInDb = Create(16);

        public static readonly OPCode SaveLogFilesFromDirectoryInDb = Create(17);

        /// <summary>
        /// Create(17) gives OPCode(DOMAIN, (int)APPLICATION, 23, 10, 17, 0) for
        /// SaveLogFilesFromDirectoryInDb.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
