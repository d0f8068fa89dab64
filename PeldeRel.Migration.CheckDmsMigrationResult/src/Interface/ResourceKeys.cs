using Torderel.Framework.ServiceModel;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
    /// <summary>
    /// Class for all resource keys in this application
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Resource key for text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ApplicationName = "ApplicationName";

        /// <summary>
        /// Resource key for waiting clock in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string WaitingClock = "Uhr_32x32";

        /// <summary>
        /// Resource key for waiting text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string WaitingText = "WaitingViewText";

        /// <summary>
        /// Resource key for summary headline in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string SummaryTopHeadline = "SummaryTopHeadline";

        /// <summary>
        /// Resource key for migration headline in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string SummaryMigrationHeadline = "SummaryMigrationHeadline";

        /// <summary>
        /// Resource key for summary DMS ativation time in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string SummaryDmsActivationTimeText = "SummaryDmsActivationTimeText";

        /// <summary>
        /// Resource key for summary activation time not available text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string SummaryActivationTimeNotAvailableText = "SummaryActivationTimeNotAvailableText";

        /// <summary>
        /// Resource key for document count DMS classic text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string DocumentCountDmsClassicText = "DocumentCountDmsClassicText";

        /// <summary>
        /// Resource key for document count DMS text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string DocumentCountDmsText = "DocumentCountDmsText";

        /// <summary>
        /// Resource key for document count excluded text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string DocumentCountExcludedText = "DocumentCountExcludedText";

        /// <summary>
        /// Resource key for document without revisions text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string DocumentsWithMissingRevisionsText = "DocumentsWithMissingRevisionsText";

        /// <summary>
        /// Resource key for show missing documents title in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ShowMissingDocumentsTitle = "ShowMissingDocumentsTitle";

        /// <summary>
        /// Resource key for error DMS not available headline in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorPeldeRelIsNotAvailableHeadlineText = "ErrorPeldeRelIsNotAvailableHeadlineText";

        /// <summary>
        /// Resource key for error DMS not available instruction in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorPeldeRelIsNotAvailableInstructionText = "ErrorPeldeRelIsNotAvailableInstructionText";

        /// <summary>
        /// Resource key for error DMS not activated headline in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorPeldeRelIsNotActivatedHeadlineText = "ErrorPeldeRelIsNotActivatedHeadlineText";

        /// <summary>
        /// Resource key for error DMS not activeted instruction in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorPeldeRelIsNotActivatedInstructionText = "ErrorPeldeRelIsNotActivatedInstructionText";

        /// <summary>
        /// Resource key for error migration infos not available headline in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorMigrationInfosNotAvailableHeadlineText = "ErrorMigrationInfosNotAvailableHeadlineText";

        /// <summary>
        /// Resource key for error instruction text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorInstructionText = "ErrorInstructionText";

        /// <summary>
        /// Resource key for successful result text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string SuccessfulResultText = "SuccessfulResultText";

        /// <summary>
        /// Resource key for error result without document list text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorResultWithoutDocumentListText = "ErrorResultWithoutDocumentListText";

        /// <summary>
        /// Resource key for error result text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorResultText = "ErrorResultText";

        /// <summary>
        /// Resource key for excluded documents text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExcludedDocumentsText = "ExcludedDocumentsText";

        /// <summary>
        /// Resource key for DMS count greater than classic count text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string DmsCountGreaterThanClassicCountText = "DmsCountGreaterThanClassicCountText";

        /// <summary>
        /// Resource key for missing document list headline text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string MissingDocumentListHeadlineText = "MissingDocumentListHeadlineText";

        /// <summary>
        /// Resource key for excluded document list headline text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExcludedDocumentListHeadlineText = "ExcludedDocumentListHeadlineText";

        /// <summary>
        /// Resource key for missing document list button save as text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string MissingDocumentListButtonSaveAsText = "MissingDocumentListButtonSaveAsText";

        /// <summary>
        /// Resource key for button close application text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ButtonCloseApplicationText = "ButtonCloseApplicationText";

        /// <summary>
        /// Resource key for button close text text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ButtonCloseText = "ButtonCloseText";

        /// <summary>
        /// Resource key for button print text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ButtonPrintText = "ButtonPrintText";

        /// <summary>
        /// Resource key for expert infos headline text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosHeadlineText = "ExpertInfosHeadlineText";

        /// <summary>
        /// Resource key for expert infos DMS classic available text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosDmsClassicAvailableText = "ExpertInfosDmsClassicAvailableText";

        /// <summary>
        /// Resource key for expert infos DMS classic path text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosDmsClassicPathText = "ExpertInfosDmsClassicPathText";

        /// <summary>
        /// Resource key for expert infos is migration DB available text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosIsMigrationDbAvailableText = "ExpertInfosIsMigrationDbAvailableText";

        /// <summary>
        /// Resource key for expert infos scheduler settings available text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosAreSchedulerSettingsAvailableText = "ExpertInfosAreSchedulerSettingsAvailableText";

        /// <summary>
        /// Resource key for expert infos document actions in DMS DB available text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosAreDocumentActionsInDmsDbAvailableText = "ExpertInfosAreDocumentActionsInDmsDbAvailableText";

        /// <summary>
        /// Resource key for expert infos button retry text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosButtonRetryText = "ExpertInfosButtonRetryText";

        /// <summary>
        /// Resource key for expert infos yes text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosYesText = "ExpertInfosYesText";

        /// <summary>
        /// Resource key for expert infos no text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ExpertInfosNoText = "ExpertInfosNoText";

        /// <summary>
        /// Resource key for AccessDeniedMessageForShowExcludedDocuments in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string AccessDeniedMessageForShowExcludedDocuments = "AccessDeniedMessageForShowExcludedDocuments";

        /// <summary>
        /// Resource key for error result documents without revisions text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorResultDocumentsWithoutRevisionsText = "ErrorResultDocumentsWithoutRevisionsText";

        /// <summary>
        /// Resource key for error result headline text in <see cref="IResourceDataManager"/>
        /// </summary>
        public const string ErrorResultHeadlineText = "ErrorResultHeadlineText";
    }
}
