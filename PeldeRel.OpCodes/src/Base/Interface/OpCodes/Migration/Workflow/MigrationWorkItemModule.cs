/*
 * Op codes of the migration's MigrationWorkItem module.
 */
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Base.Interface.OpCodes.Migration.Workflow
{
    /// <summary>
    /// This namespace is not nested in PeldeRel.OpCodes, so names from there reach this class only
    /// through the using above.
    /// </summary>
    public sealed class MigrationWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// This value is distinct from MigrationWorkItem1, which MigrationWorkItemModule1 uses, so
        /// both classes can number their codes from 1.
        /// </summary>
        private const Module MODULE = Module.MigrationWorkItem;

        /// <summary>
        /// Numbers run from 1 to 59 without gaps and not in name order. The next code appended
        /// would be 60.
        /// </summary>
        public static readonly OPCode CreateAndShowSmartPartMigrationView = Create(1);

        /// <summary>
        /// A static field named Dispose; it holds an OPCode and is not a method.
        /// </summary>
        public static readonly OPCode Dispose = Create(2);

        public static readonly OPCode OnRunStarted = Create(3);

        public static readonly OPCode CleanImportPath = Create(4);

        public static readonly OPCode SetImportPathForDataPathEnviromentWithProfil = Create(5);

        public static readonly OPCode GetActiveDataDirectory = Create(6);

        public static readonly OPCode ReadNetProfiles = Create(7);

        public static readonly OPCode DeleteDirectory = Create(8);

        public static readonly OPCode DeleteFiles = Create(9);

        public static readonly OPCode CountTimerTick = Create(10);

        public static readonly OPCode RunMigration = Create(11);

        public static readonly OPCode ImportIndex = Create(12);

        public static readonly OPCode ImportKnigge = Create(13);

        public static readonly OPCode DeleteIndex = Create(14);

        public static readonly OPCode DeleteFolders = Create(15);

        public static readonly OPCode ImportClients = Create(16);

        public static readonly OPCode ImportDocuments = Create(17);

        public static readonly OPCode SetOcrState = Create(18);

        public static readonly OPCode SetIniFlagForTorderelOcr = Create(19);

        public static readonly OPCode GenerateFulltextForAllDocuments = Create(20);

        public static readonly OPCode PaketFileExists = Create(21);

        public static readonly OPCode ExportIndex = Create(22);

        public static readonly OPCode ExportClients = Create(23);

        public static readonly OPCode ExportUsers = Create(24);

        public static readonly OPCode ExportDocumentXmlMetadata = Create(25);

        /// <summary>
        /// This is not the same code as MigrationWorkItemModule1.ExportDocuments (13) or
        /// XmlExportModule.ExportDocuments (2), which are built with their own modules.
        /// </summary>
        public static readonly OPCode ExportDocuments = Create(26);

        public static readonly OPCode ExportDeleted = Create(27);

        public static readonly OPCode ImportDeleted = Create(28);

        public static readonly OPCode ExportDatenqualitaet = Create(29);

        public static readonly OPCode ImportDatenqualitaet = Create(30);

        public static readonly OPCode CheckCurrentUserIsAdmin = Create(31);

        public static readonly OPCode UpdateNotesWithMoreThanMaxLenChars = Create(32);

        public static readonly OPCode UpdateListWithNotesWithMoreThanMaxLenChars = Create(33);

        /// <summary>
        /// MigrationWorkItemModule1 also has a Migrate (23), and the module value keeps the two
        /// apart.
        /// </summary>
        public static readonly OPCode Migrate = Create(34);

        public static readonly OPCode RenameErrorLog = Create(35);

        public static readonly OPCode ResetMigrationInfoTexteToDefault = Create(36);

        public static readonly OPCode DmsReadDocumentCounts = Create(37);

        public static readonly OPCode DoMigration = Create(38);

        public static readonly OPCode MigrateDatenqualitaet = Create(39);

        public static readonly OPCode DmsNeuGetRevisionCount = Create(40);

        public static readonly OPCode DmsNeuGetDocumentCount = Create(41);

        public static readonly OPCode ImportUsers = Create(42);

        public static readonly OPCode WriteSchedulerSettings = Create(43);

        public static readonly OPCode ExportImportDocuments = Create(44);

        public static readonly OPCode ExportImportDocumentIdList = Create(45);

        public static readonly OPCode ExportImportSingleDocument = Create(46);

        public static readonly OPCode GetLastPaketNr = Create(47);

        public static readonly OPCode ExportDocumentsWaitWhileProcessAlive = Create(48);

        public static readonly OPCode GetMediaFileCount = Create(49);

        public static readonly OPCode CheckIfFatalErrorOccurred = Create(50);

        public static readonly OPCode BreakMigration = Create(51);

        public static readonly OPCode GetHangingProcesses = Create(52);

        public static readonly OPCode ImportDocumentsAndOptimizeDataPath = Create(53);

        public static readonly OPCode OptimizeDataPath = Create(54);

        public static readonly OPCode CheckDbSizeAndIncreaseIfNeeded = Create(55);

        public static readonly OPCode CheckLastWriteTimeLessThanXMinutes = Create(56);

        public static readonly OPCode LogHangingProcessWithLessThan3Repetition = Create(57);

        public static readonly OPCode GetXmlDocumentForBlockedUid = Create(58);

        /// <summary>
        /// The name stands as written. Code 59 is the last one in this class.
        /// </summary>
        public static readonly OPCode startTimer_Tick = Create(59);

        /// <summary>
        /// No field passes tags, so every code here has tags 0.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
