/*
 * Names under which user interface texts and images are looked up in the resources. All members
 * are const strings, so their values are compiled into every caller.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface
{
    /// <summary>
    /// Keys for user interface messages etc...
    /// </summary>
    public static class ResourceKeys
    {
        #region Strings
        public const string ApplicationName = "ApplicationName";
        /// <summary>
        /// WaitingClock and WarningIcon hold image resource names that differ from their constant
        /// names, unlike the other keys, whose value equals the name.
        /// </summary>
        public const string WaitingClock = "Uhr_32x32";
        public const string WaitingText = "WaitingViewText";
        public const string WarningIcon = "SI_Warnung";
        public const string DuplicateDataPathErrorMessage = "DuplicateDataPathErrorMessage";

        /// <summary>
        /// Each headline-and-instruction pair describes one error case; the Sql and
        /// NotMultipleDmsDatapaths pairs below follow the same pattern.
        /// </summary>
        public const string ErrorPeldeRelIsNotAvailableHeadlineText = "ErrorPeldeRelIsNotAvailableHeadlineText";
        public const string ErrorPeldeRelIsNotAvailableInstructionText =
            "ErrorPeldeRelIsNotAvailableInstructionText";

        public const string ErrorInstructionText = "ErrorInstructionText";
        public const string ErrorResultText = "ErrorResultText";

        public const string ExcludedDocumentsText = "ExcludedDocumentsText";
        public const string ButtonCloseApplicationText = "ButtonCloseApplicationText";
        public const string ButtonCloseText = "ButtonCloseText";
        public const string ButtonPrintText = "ButtonPrintText";
        public const string ButtonExecuteText = "ButtonExecuteText";

        public const string MappingViewHeadline = "MappingViewHeadline";
        public const string MappingViewInfoText = "MappingViewInfoText";

        public const string HeadlineDestinationDataPath = "HeadlineDestinationDataPath";
        public const string HeadlineSourceDataPath = "HeadlineSourceDataPath";

        public const string SummaryTopHeadline = "SummaryTopHeadline";
        /// <summary>
        /// Text keys whose names match the two counts of SenderUserMigrationReport.
        /// </summary>
        public const string ResultMigratedSendersText = "ResultMigratedSendersText";
        public const string ResultMigratedUsersText = "ResultMigratedUsersText";
        public const string ErrorSqlErrorHeadlineText = "ErrorSqlErrorHeadlineText";
        public const string ErrorSqlErrorInstructionText = "ErrorSqlErrorInstructionText";

        public const string ErrorNotMultipleDmsDatapathsAvailableHeadlineText = "ErrorNotMultipleDmsDatapathsAvailableHeadlineText";
        public const string ErrorNotMultipleDmsDatapathsAvailableInstructionText = "ErrorNotMultipleDmsDatapathsAvailableInstructionText";
        #endregion
    }
}
