/*
 * String keys for boolean confirmations. Every value is identical to its constant name. Because
 * confirmations are saved and read by the key string, changing a value would stop it from matching
 * confirmations already saved under the old text.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public static class ConfirmationKeys
    {
        /// <summary>
        /// Keys that record acknowledged steps or settings: forbidden work during migration,
        /// activation, ArpImported, several protection configurations and a do-not-show-again
        /// choice.
        /// </summary>
        public const string WorkDuringMigrationIsForbidden = "WorkDuringMigrationIsForbidden";
        public const string IsPeldeRelActivated = "IsPeldeRelActivated";
        public const string ArpImported = "ArpImported";
        public const string IsAccessProtectionConfigured = "IsAccessProtectionConfigured";
        public const string IsClientProtectionConfigured = "IsClientProtectionConfigured";
        public const string IsExportTransferFolderProtectionConfigured = "IsExportTransferFolderProtectionConfigured";
        public const string IsDocumentProtectionConfigured = "IsDocumentProtectionConfigured";
        public const string IsLawyerFileProtectionConfigured = "IsLawyerFileProtectionConfigured";
        public const string DoNotShowInformationForAccessProtectionAgain = "DoNotShowInformationForAccessProtectionAgain";

        public const string LogFilterRestarted = "LogFilterRestarted";

        /// <summary>
        /// Standalone keys, each a separate boolean that is independent of the groups around it.
        /// </summary>
        public const string ActivateWithoutMissingDocumentsCheck = "ActivateWithoutMissingDocumentsCheck";

        public const string SkipMediaInspection = "SkipMediaInspection";

        public const string DeactivateInspectionAnwalt = "DeactivateInspectionAnwalt";

        public const string AreaMappingIsCorrect = "AreaMappingIsCorrect";

        public const string SkipAnalyseGroups = "SkipAnalyseGroups";

        public const string ExportReset = "ExportReset";

        /// <summary>
        /// All keys from here on follow one pattern, Deactivate plus an inspection name plus
        /// Inspection, with each one switching off a single inspection.
        /// </summary>
        public const string DeactivateMissingAclRightsInspection = "DeactivateMissingAclRightsInspection";
        public const string DeactivateMailRetrieveServiceInspection = "DeactivateMailRetrieveServiceInspection";
        public const string DeactivateDiskSpaceInspection = "DeactivateDiskSpaceInspection";
        public const string DeactivateHasDocumentsWithAktenInspection = "DeactivateHasDocumentsWithAktenInspection";
        public const string DeactivateAreasDmsClassicInspection = "DeactivateAreasDmsClassicInspection";
        public const string DeactivateAreasDmsClassicCountInspection = "DeactivateAreasDmsClassicCountInspection";
        public const string DeactivateCheckAclRightsInspection = "DeactivateCheckAclRightsInspection";
        public const string DeactivateDocuAclInspection = "DeactivateDocuAclInspection";
    }
}
