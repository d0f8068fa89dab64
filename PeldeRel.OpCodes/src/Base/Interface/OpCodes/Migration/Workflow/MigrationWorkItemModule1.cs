/*
 * Op codes of the migration work item's second module (its runs and export steps).
 */
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Base.Interface.OpCodes.Migration.Workflow
{
    /// <summary>
    /// A second code class with its own Module value, so its numbers 1 to 35 may repeat those of
    /// MigrationWorkItemModule.
    /// </summary>
    public sealed class MigrationWorkItemModule1 : MigrationComponent
    {
        private const Module MODULE = Module.MigrationWorkItem1;

        /// <summary>
        /// The fields are in name order and numbered in that order. Inserting a name in the middle
        /// would change the number of every field after it, while appending with 36 keeps them.
        /// </summary>
        public static readonly OPCode BlackListCurrentDocument = Create(1);

        public static readonly OPCode CleanExportPath = Create(2);

        public static readonly OPCode CleanTracing = Create(3);

        public static readonly OPCode CreateNewFileDataPath = Create(4);

        public static readonly OPCode DeleteImportPathInNotActiveDataPaths = Create(5);

        public static readonly OPCode DoExport = Create(6);

        /// <summary>
        /// Export (7) and DoExport (6) are separate codes, as are Migrate (23) here and
        /// MigrationWorkItemModule.Migrate (34).
        /// </summary>
        public static readonly OPCode Export = Create(7);

        public static readonly OPCode ExportArpFromDocuments = Create(8);

        public static readonly OPCode ExportBuchungsvorschlaege = Create(9);

        public static readonly OPCode ExportDelta = Create(10);

        public static readonly OPCode ExportDocumentIdList = Create(11);

        public static readonly OPCode ExportDocumentLinks = Create(12);

        public static readonly OPCode ExportDocuments = Create(13);

        public static readonly OPCode ExportMissingDocuments = Create(14);

        public static readonly OPCode ExportMissingDocumentsForAchiv = Create(15);

        /// <summary>
        /// ExportPfbSettings is 16 here and 3 in ImportExportModule, and the module makes them
        /// different codes.
        /// </summary>
        public static readonly OPCode ExportPfbSettings = Create(16);

        public static readonly OPCode ExportSingleDocument = Create(17);

        public static readonly OPCode GetDeltaDocuments = Create(18);

        public static readonly OPCode GetFilteredDocumentList = Create(19);

        /// <summary>
        /// ImportGlobalImportFolderSettings is 20 here and 1 in ImportExportModule.
        /// </summary>
        public static readonly OPCode ImportGlobalImportFolderSettings = Create(20);

        public static readonly OPCode ImportPfbSettings = Create(21);

        public static readonly OPCode IsDbConnectionOk = Create(22);

        public static readonly OPCode Migrate = Create(23);

        public static readonly OPCode MigrateAllMissingDocuments = Create(24);

        public static readonly OPCode MigrateDelta = Create(25);

        public static readonly OPCode MigrateMissingDocuments = Create(26);

        public static readonly OPCode MigrateMissingDocumentsForAchiv = Create(27);

        public static readonly OPCode ReadMissingDocs = Create(28);

        public static readonly OPCode RemovePeaServerNameFromDb = Create(29);

        public static readonly OPCode RequestPause = Create(30);

        public static readonly OPCode SimulateImportDocuments = Create(31);

        public static readonly OPCode TransferFieldMapping = Create(32);

        public static readonly OPCode TryAddDocumentToBlackList = Create(33);

        public static readonly OPCode UpdateFinalMetaData = Create(34);

        public static readonly OPCode UpdateInPeaKniggeReferences = Create(35);

        /// <summary>
        /// No field passes tags, so every code here has tags 0.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
