/*
 * Holds the resource keys for the status display texts, grouped by topic. Each value is its nested
 * class name followed by its member name, for example "SettingsExplanationText" plus
 * "ConnectedUser". StatusSettingsManager looks these keys up together with
 * ResourceDataHandlerKeys.Status.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface
{
    public static class ResourceKeys
    {
        /// <summary>
        /// Has one key for each AccessProtectionAclCategory member, with the same names.
        /// </summary>
        public static class AccessProtectionAclCategoryText
        {
            public const string ClientAclList = "AccessProtectionAclCategoryTextClientAclList";
            public const string ArpAclList = "AccessProtectionAclCategoryTextArpAclList";
            public const string DocumentAclList = "AccessProtectionAclCategoryTextDocumentAclList";
            public const string LawyerFileAclList = "AccessProtectionAclCategoryTextLawyerFileAclList";
        }

        public static class ConfirmationExplanationText
        {
            public const string WorkDuringMigrationIsForbidden = "ConfirmationExplanationTextWorkDuringMigrationIsForbidden";
        }

        public static class LogsExplanationText
        {
            public const string StateOfMigration = "LogsExplanationTextStateOfMigration";
        }

        /// <summary>
        /// Has one key for each PostMigrationCategory member, with the same names.
        /// </summary>
        public static class PostMigrationCategoryText
        {
            public const string DocumentAclEntries = "PostMigrationCategoryTextDocumentAclEntries";
            public const string DocumentsWithShortenNotes = "PostMigrationCategoryTextDocumentsWithShortenNotes";
            public const string DocumentsWithShortenBemerkung = "PostMigrationCategoryTextDocumentsWithShortenBemerkung";
            public const string FristDocumentsDms = "PostMigrationCategoryTextFristDocumentsDms";
            public const string DmsClassicQueryCollection = "PostMigrationCategoryTextDmsClassicQueryCollection";
        }

        /// <summary>
        /// Has one key for each SettingsKeys constant. StatusSettingsManager pairs them in its
        /// explanation map, so a new setting key needs a matching entry here and in that map.
        /// </summary>
        public static class SettingsExplanationText
        {
            public const string IsTimeConfigurationActive = "SettingsExplanationTextIsTimeConfigurationActive";
            public const string IsSchedulerRunning = "SettingsExplanationTextIsSchedulerRunning";
            public const string WindowsServiceConfigurationTime = "SettingsExplanationTextWindowsServiceConfigurationTime";
            public const string WindowsServiceWhiteListUser = "SettingsExplanationTextWindowsServiceWhiteListUser";
            public const string IsFirstMigrationFinished = "SettingsExplanationTextIsFirstMigrationFinished";
            public const string ForceUseTimeConfiguration = "SettingsExplanationTextForceUseTimeConfiguration";
            public const string ConnectedUser = "SettingsExplanationTextConnectedUser";
            public const string RunningMigration = "SettingsExplanationTextRunningMigration";
        }
    }
}
