/*
 * Holds the string names the wizard's commands are known by. Each is a public const whose value
 * repeats the field name, with one exception noted below. Because these are compile-time
 * constants, the C# compiler copies each value into every assembly that reads it. Changing a value
 * therefore takes effect there only after those assemblies are rebuilt. None of these values carry
 * the dotted prefix used in ButtonKeys; they are bare words.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Static and made only of constants, so it has no instance and no mutable state to set up or
    /// reset.
    /// </summary>
    public static class ActionKeys
    {
        /// <summary>
        /// The four Open…AclList keys here and OpenMissingAclList further down share one naming
        /// pattern, but each is a separate value with nothing linking them.
        /// </summary>
        public const string OpenClientAclList = "OpenClientAclList";

        public const string OpenArpAclList = "OpenArpAclList";

        public const string OpenDocumentAclList = "OpenDocumentAclList";

        public const string OpenLawyerFileAclList = "OpenLawyerFileAclList";

        public const string OpenBrv = "OpenBrv";

        public const string RestartMigration = "RestartMigration";

        public const string OpenRequiredPostMigrationWork = "OpenRequiredPostMigrationWork";

        public const string OpenOptionalPostMigrationWork = "OpenOptionalPostMigrationWork";

        public const string OpenChangedIndexDataDocuments = "OpenChangedIndexDataDocuments";

        public const string CloseDialog = "CloseDialog";

        public const string OpenDocumentErrorList = "OpenDocumentErrorList";

        public const string OpenDocumentExcludedList = "OpenDocumentExcludedList";

        public const string OpenDefectMedias = "OpenDefectMedias";

        /// <summary>
        /// ExcludeDocumentsFromMigration and IncludeDocumentsInMigration form an opposite pair, as
        /// do ExcludeMachineFromActivation and IncludeMachineInActivation below; renaming one key
        /// of a pair does not touch the other.
        /// </summary>
        public const string ExcludeDocumentsFromMigration = "ExcludeDocumentsFromMigration";

        public const string IncludeDocumentsInMigration = "IncludeDocumentsInMigration";

        /// <summary>
        /// The three Migrate… keys are independent strings; nothing in this class ties them to each
        /// other.
        /// </summary>
        public const string MigrateDocumentsWithBlackmarker = "MigrateDocumentsWithBlackmarker";

        public const string MigrateDocumentsWithoutRetrieve = "MigrateDocumentsWithoutRetrieve";

        public const string MigrateDocumentsOnlyCurrentRevision = "MigrateDocumentsOnlyCurrentRevision";

        public const string OpenMissingAclList = "OpenMissingAclList";

        public const string OpenAdhesiveNotes = "OpenAdhesiveNotes"; 

        public const string SaveRequirementsConfirmationState = "SaveRequirementsConfirmationState";

        public const string SaveErrorDialogActions = "SaveErrorDialogActions";

        public const string SaveExcludedDocumentsDialogActions = "SaveExcludedDocumentsDialogActions";

        public const string SaveMigrationConfirmationState = "SaveMigrationConfirmationState";

        public const string ActivateDms = "ActivateDms";

        public const string OpenBemerkung = "OpenBemerkung";

        /// <summary>
        /// Here the value adds the suffix Dms that the field name lacks, so anything matching on
        /// the string must use OpenFristDocumentsDms rather than the field name.
        /// </summary>
        public const string OpenFristDocuments = "OpenFristDocumentsDms";

        public const string OpenDmsClassicQuery = "OpenDmsClassicQuery";

        public const string TransferArp = "TransferArp";

        public const string OpenInspections = "OpenInspections";

        public const string OpenDataQualityTool = "OpenDataQualityTool";

        public const string UpdateDataQualityReport = "UpdateDataQualityReport";

        public const string OpenPeldeRel = "OpenPeldeRel";

        public const string UpdateInspections = "UpdateInspections";

        public const string ExcludeMachineFromActivation = "ExcludeMachineFromActivation";

        public const string IncludeMachineInActivation = "IncludeMachineInActivation";

        public const string OpenGroupOverviewDmsClassic = "OpenGroupOverviewDmsClassic";

        public const string ShowMachineActivationGroup = "ShowMachineActivationGroup";

        /// <summary>
        /// CheckDeltaMigration and StartDeltaMigration are distinct values; this class fixes no
        /// order between them.
        /// </summary>
        public const string CheckDeltaMigration = "CheckDeltaMigration";

        public const string StartDeltaMigration = "StartDeltaMigration";

        public const string ShowMigrationErrorState = "ShowMigrationErrorState";

        public const string SaveSchedule = "SaveSchedule";

        public const string OpenChangedDocumentsView = "OpenChangedDocumentsView";

        public const string OpenExcludedDocumentsView = "OpenExcludedDocumentsView";

        public const string CreateDmsDataPath = "CreateDmsDataPath";

        public const string UpgradeDmsDataPath = "UpgradeDmsDataPath";

        public const string SaveTimeConfigurationSettings = "SaveTimeConfigurationSettings";

        public const string OpenTimeConfiguration = "OpenTimeConfiguration";

        public const string OpenRequirements = "OpenRequirements";

        public const string ShowActiveDmsClassicUsers = "ShowActiveDmsClassicUsers";

        public const string EmaUserStillLoggedIn = "EmaUserStillLoggedIn";

        public const string MigrateMails = "MigrateMails";

        public const string OpenAreaNamesConfiguration = "OpenAreaNamesConfiguration";

        public const string SaveAreaNames = "SaveAreaNames";

        public const string OpenInvalidAreasDmsClassic = "OpenInvalidAreasDmsClassic";

        public const string OpenAreaMappingConfiguration = "OpenAreaMappingConfiguration";

        /// <summary>
        /// Like every key here, the value is compared as plain text, so letter case and spelling
        /// must match exactly wherever it is used.
        /// </summary>
        public const string OpenErrorListWithMissingDocuments = "OpenErrorListWithMissingDocuments";

        /// <summary>
        /// Documents are still protected with security areas
        /// </summary>
        public const string DocumentsProtectedWithSecurityAreas = "DocumentsProtectedWithSecurityAreas";
    }
}
