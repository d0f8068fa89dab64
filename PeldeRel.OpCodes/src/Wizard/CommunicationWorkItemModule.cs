/*
 * Op codes of the migration wizards' CommunicationWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Module value 4 under COMPONENT 24 is shared by all 53 OPCodes below; only the code argument,
    /// 1 to 53, differs between them.
    /// </summary>
    public sealed class CommunicationWorkItemModule : WizardComponent
    {
        private const Module MODULE = Module.CommunicationWorkItem;

        /// <summary>
        /// Fields are in alphabetical order and numbered consecutively from 1 with no gaps, so a
        /// field's number equals its position; that match lasts only while new fields are appended
        /// rather than inserted.
        /// </summary>
        public static readonly OPCode ActivatePeldeRel = Create(1);

        public static readonly OPCode AddDocumentsToMigrationActionList = Create(2);

        public static readonly OPCode ChangeActivateRequested = Create(3);

        public static readonly OPCode CheckForWindowsServiceUsage = Create(4);

        public static readonly OPCode CheckRequirements = Create(5);

        public static readonly OPCode ContinueMigration = Create(6);

        public static readonly OPCode DetermineActivationUser = Create(7);

        public static readonly OPCode ExcludeDocumentsFromMigration = Create(8);

        public static readonly OPCode GetActivationReport = Create(9);

        public static readonly OPCode GetActiveDataPath = Create(10);

        public static readonly OPCode GetActiveDmsClassicUsers = Create(11);

        public static readonly OPCode GetConfirmation = Create(12);

        public static readonly OPCode GetConfirmationUserSpecific = Create(13);

        public static readonly OPCode GetDeltaMigrationReport = Create(14);

        public static readonly OPCode GetExceptionCount = Create(15);

        public static readonly OPCode GetExportPath = Create(16);

        public static readonly OPCode GetExportResultReport = Create(17);

        public static readonly OPCode GetInspection = Create(18);

        public static readonly OPCode GetMigrationErrorReport = Create(19);

        public static readonly OPCode GetMigrationReport = Create(20);

        public static readonly OPCode GetPostMigrationReport = Create(21);

        /// <summary>
        /// RequirementsReportWorkItemModule also has fields named GetRequirementsReport and
        /// GetInspection with other numbers; the name is not part of the OPCode, only the five
        /// values and the tags are.
        /// </summary>
        public static readonly OPCode GetRequirementsReport = Create(22);

        public static readonly OPCode IncludeDocumentsInMigration = Create(23);

        public static readonly OPCode IsDokOrgStarted = Create(24);

        public static readonly OPCode IsEloExport = Create(25);

        public static readonly OPCode IsExportPathDefined = Create(26);

        public static readonly OPCode IsStartAllowed = Create(27);

        public static readonly OPCode PauseMigration = Create(28);

        public static readonly OPCode RegisterClient = Create(29);

        public static readonly OPCode RemoveDocumentsFromMigrationActionList = Create(30);

        public static readonly OPCode ResetExport = Create(31);

        public static readonly OPCode ResetMigrationConfiguration = Create(32);

        public static readonly OPCode RestoreLogFiles = Create(33);

        public static readonly OPCode RestoreMigrationSettings = Create(34);

        public static readonly OPCode SaveConfirmation = Create(35);

        public static readonly OPCode SaveConfirmationUserSpecific = Create(36);

        /// <summary>
        /// SetMigrationConfiguration is 37 here and 2 in
        /// MigrationExpertConfigurationViewModelModule; their module values 4 and 6 separate the
        /// two OPCodes.
        /// </summary>
        public static readonly OPCode SetMigrationConfiguration = Create(37);

        public static readonly OPCode SetSchedule = Create(38);

        public static readonly OPCode SetSchedulerState = Create(39);

        public static readonly OPCode SetServiceMode = Create(40);

        public static readonly OPCode ShutdownService = Create(41);

        public static readonly OPCode StartDeltaMigration = Create(42);

        public static readonly OPCode StartDeltaMigrationWithActivation = Create(43);

        public static readonly OPCode StartInitialization = Create(44);

        public static readonly OPCode StartMigrationWithRequirementsCheck = Create(45);

        /// <summary>
        /// StartMigrationWithRequirementsCheck (45) and this WithList field (46) are unrelated
        /// codes in the OPCode; a shared name prefix groups nothing.
        /// </summary>
        public static readonly OPCode StartMigrationWithRequirementsCheckWithList = Create(46);

        public static readonly OPCode TransferArp = Create(47);

        public static readonly OPCode UnregisterClient = Create(48);

        public static readonly OPCode UpdateAreaMappingChoice = Create(49);

        public static readonly OPCode UpdateAreaNames = Create(50);

        public static readonly OPCode UpdateDataQualityReport = Create(51);

        public static readonly OPCode UpdateFeatureWindowsServiceState = Create(52);

        /// <summary>
        /// UpdateMigrationConfiguration holds the highest code, 53; a new field takes 54 at the
        /// end, since renumbering later fields would change OPCodes already in use.
        /// </summary>
        public static readonly OPCode UpdateMigrationConfiguration = Create(53);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // For StartDeltaMigration, Create(42) builds new OPCode(DOMAIN, (int)APPLICATION, 24,
            // 4, 42, 0); no field in this class passes tags.
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
