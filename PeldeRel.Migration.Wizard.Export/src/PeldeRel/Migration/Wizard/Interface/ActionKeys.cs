/*
 * String identifiers for user actions across the wizard: opening lists and tools, saving dialog
 * state, including or excluding documents and machines, and checking, starting or resetting
 * migration steps. They are const, so each value is copied into every assembly that uses it at
 * compile time; changing a value means rebuilding those assemblies too. Every value equals its
 * constant name except OpenFristDocuments.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class ActionKeys
  {
    /// <summary>
    /// Openers for ACL lists by client, ARP, document and lawyer file, plus OpenBrv.
    /// </summary>
    public const string OpenClientAclList           = "OpenClientAclList";
    public const string OpenArpAclList              = "OpenArpAclList";
    public const string OpenDocumentAclList         = "OpenDocumentAclList";
    public const string OpenLawyerFileAclList       = "OpenLawyerFileAclList";
    public const string OpenBrv                     = "OpenBrv";

    /// <summary>
    /// Its value has no prefix, like the rest of this class and unlike the keys in ButtonKeys.
    /// </summary>
    public const string RestartMigration         = "RestartMigration";

    /// <summary>
    /// Required and optional post-migration work are opened by separate keys.
    /// </summary>
    public const string OpenRequiredPostMigrationWork = "OpenRequiredPostMigrationWork";
    public const string OpenOptionalPostMigrationWork = "OpenOptionalPostMigrationWork";

    public const string OpenChangedIndexDataDocuments = "OpenChangedIndexDataDocuments";

    public const string CloseDialog = "CloseDialog";

    /// <summary>
    /// Openers for documents in error, excluded documents and defect media.
    /// </summary>
    public const string OpenDocumentErrorList       = "OpenDocumentErrorList";
    public const string OpenDocumentExcludedList    = "OpenDocumentExcludedList";
    public const string OpenDefectMedias            = "OpenDefectMedias";
    /// <summary>
    /// ExcludeDocumentsFromMigration and IncludeDocumentsInMigration form an opposite pair with
    /// distinct values.
    /// </summary>
    public const string ExcludeDocumentsFromMigration = "ExcludeDocumentsFromMigration";
    public const string IncludeDocumentsInMigration = "IncludeDocumentsInMigration";
    public const string MigrateDocumentsWithBlackmarker = "MigrateDocumentsWithBlackmarker";
    public const string MigrateDocumentsWithoutRetrieve = "MigrateDocumentsWithoutRetrieve";
    public const string MigrateDocumentsOnlyCurrentRevision = "MigrateDocumentsOnlyCurrentRevision";

    public const string OpenMissingAclList          = "OpenMissingAclList";

    public const string OpenAdhesiveNotes           = "OpenAdhesiveNotes";

    /// <summary>
    /// Four save keys, each for a confirmation state or a dialog's actions.
    /// </summary>
    public const string SaveRequirementsConfirmationState = "SaveRequirementsConfirmationState";
    public const string SaveErrorDialogActions            = "SaveErrorDialogActions";
    public const string SaveExcludedDocumentsDialogActions = "SaveExcludedDocumentsDialogActions";
    public const string SaveMigrationConfirmationState = "SaveMigrationConfirmationState";

    public const string ActivateDms = "ActivateDms";

    public const string OpenBemerkung               = "OpenBemerkung";

    /// <summary>
    /// The value ends in Dms while the name does not, so code that matches on the string must use
    /// OpenFristDocumentsDms.
    /// </summary>
    public const string OpenFristDocuments           = "OpenFristDocumentsDms";

    public const string OpenDmsClassicQuery          = "OpenDmsClassicQuery";

    public const string TransferArp                 = "TransferArp";

    public const string OpenInspections             = "OpenInspections";

    public const string OpenDataQualityTool         = "OpenDataQualityTool";

    public const string UpdateDataQualityReport     = "UpdateDataQualityReport";

    public const string OpenPeldeRel                = "OpenPeldeRel";

    public const string UpdateInspections    = "UpdateInspections";

    /// <summary>
    /// Exclude and include keys for machines in activation form an opposite pair, next to the group
    /// overview opener.
    /// </summary>
    public const string ExcludeMachineFromActivation = "ExcludeMachineFromActivation";
    public const string IncludeMachineInActivation = "IncludeMachineInActivation";
    public const string OpenGroupOverviewDmsClassic = "OpenGroupOverviewDmsClassic";

    public const string ShowMachineActivationGroup = "ShowMachineActivationGroup";

    /// <summary>
    /// Delta migration has separate check and start keys; ShowMigrationErrorState sits with them.
    /// </summary>
    public const string CheckDeltaMigration = "CheckDeltaMigration";
    public const string StartDeltaMigration = "StartDeltaMigration";
    public const string ShowMigrationErrorState = "ShowMigrationErrorState";

    public const string SaveSchedule = "SaveSchedule";
    public const string OpenChangedDocumentsView = "OpenChangedDocumentsView";
    public const string OpenExcludedDocumentsView = "OpenExcludedDocumentsView";

    /// <summary>
    /// Separate keys to create and to upgrade a data path.
    /// </summary>
    public const string CreateDmsDataPath           = "CreateDmsDataPath";
    public const string UpgradeDmsDataPath = "UpgradeDmsDataPath";

    public const string SaveTimeConfigurationSettings = "SaveTimeConfigurationSettings";
    public const string OpenTimeConfiguration         = "OpenTimeConfiguration";
    public const string OpenRequirements              = "OpenRequirements";

    public const string ShowActiveDmsClassicUsers = "ShowActiveDmsClassicUsers";
    public const string EmaUserStillLoggedIn      = "EmaUserStillLoggedIn";

    /// <summary>
    /// Area name, invalid area and area mapping keys; SaveAreaNames is the save counterpart of
    /// OpenAreaNamesConfiguration.
    /// </summary>
    public const string OpenAreaNamesConfiguration = "OpenAreaNamesConfiguration";
    public const string SaveAreaNames              = "SaveAreaNames";
    public const string OpenInvalidAreasDmsClassic = "OpenInvalidAreasDmsClassic";
    public const string OpenAreaMappingConfiguration = "OpenAreaMappingConfiguration";
    public const string OpenErrorListWithMissingDocuments = "OpenErrorListWithMissingDocuments";

    public const string MigrateMails = "MigrateMails";

    public const string OpenNotMigratedDocumentList = "OpenNotMigratedDocumentList";

    /// <summary>
    /// Same constant name as ButtonKeys.ResetExport but a different value, so the two keys never
    /// compare equal.
    /// </summary>
    public const string ResetExport = "ResetExport";

    public const string CheckMissingDocuments = "CheckMissingDocuments";
  }
}
