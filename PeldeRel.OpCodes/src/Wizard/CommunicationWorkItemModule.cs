/*
 * Op codes of the migration wizards' CommunicationWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class CommunicationWorkItemModule : WizardComponent
    {
        private const Module MODULE = Module.CommunicationWorkItem;

        public static readonly OPCode ActivatePeldeRel = Create(1);

        public static readonly OPCode AddDocumentsToMigrationActionList = Create(2);

        public static readonly OPCode ChangeActivateRequested = Create(3);

        public static readonly OPCode CheckForWindowsServiceUsage = Create(4);

        public static readonly OPCode CheckRequirements = Create(5);

        public static readonly OPCode ContinueMigration = Create(6);

        public static readonly OPCode ExcludeDocumentsFromMigration = Create(7);

        public static readonly OPCode GetActivationReport = Create(8);

        public static readonly OPCode GetActiveDataPath = Create(9);

        public static readonly OPCode GetActiveDmsClassicUsers = Create(10);

        public static readonly OPCode GetConfirmation = Create(11);

        public static readonly OPCode GetConfirmationUserSpecific = Create(12);

        public static readonly OPCode GetDeltaMigrationReport = Create(13);

        public static readonly OPCode GetExceptionCount = Create(14);

        public static readonly OPCode GetExportPath = Create(15);

        public static readonly OPCode GetExportResultReport = Create(16);

        public static readonly OPCode GetInspection = Create(17);

        public static readonly OPCode GetMigrationErrorReport = Create(18);

        public static readonly OPCode GetMigrationReport = Create(19);

        public static readonly OPCode GetPostMigrationReport = Create(20);

        public static readonly OPCode GetRequirementsReport = Create(21);

        public static readonly OPCode IncludeDocumentsInMigration = Create(22);

        public static readonly OPCode IsDokOrgStarted = Create(23);

        public static readonly OPCode IsEloExport = Create(24);

        public static readonly OPCode IsExportPathDefined = Create(25);

        public static readonly OPCode IsStartAllowed = Create(26);

        public static readonly OPCode PauseMigration = Create(27);

        public static readonly OPCode RegisterClient = Create(28);

        public static readonly OPCode RemoveDocumentsFromMigrationActionList = Create(29);

        public static readonly OPCode ResetExport = Create(30);

        public static readonly OPCode ResetMigrationConfiguration = Create(31);

        public static readonly OPCode RestoreLogFiles = Create(32);

        public static readonly OPCode RestoreMigrationSettings = Create(33);

        public static readonly OPCode SaveConfirmation = Create(34);

        public static readonly OPCode SaveConfirmationUserSpecific = Create(35);

        public static readonly OPCode SetMigrationConfiguration = Create(36);

        public static readonly OPCode SetSchedule = Create(37);

        public static readonly OPCode SetSchedulerState = Create(38);

        public static readonly OPCode SetServiceMode = Create(39);

        public static readonly OPCode ShutdownService = Create(40);

        public static readonly OPCode StartDeltaMigration = Create(41);

        public static readonly OPCode StartDeltaMigrationWithActivation = Create(42);

        public static readonly OPCode StartInitialization = Create(43);

        public static readonly OPCode StartMigrationWithRequirementsCheck = Create(44);

        public static readonly OPCode StartMigrationWithRequirementsCheckWithList = Create(45);

        public static readonly OPCode TransferArp = Create(46);

        public static readonly OPCode UnregisterClient = Create(47);

        public static readonly OPCode UpdateAreaMappingChoice = Create(48);

        public static readonly OPCode UpdateAreaNames = Create(49);

        public static readonly OPCode UpdateDataQualityReport = Create(50);

        public static readonly OPCode UpdateFeatureWindowsServiceState = Create(51);

        public static readonly OPCode UpdateMigrationConfiguration = Create(52);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
