/*
 * Op-code component of the DMS migration (its services and wizards): the level below DmsApplication that the
 * migration's modules build their OPCodes on. Its number follows the components DmsApplication numbers.
 */
namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Abstract base of the module classes; it adds component number 23 and the module list to what
    /// DmsApplication or its bases supply, such as DOMAIN and APPLICATION.
    /// </summary>
    public abstract class MigrationComponent : DmsApplication
    {
        /// <summary>
        /// Passed unchanged by every module's Create, so a change here alters every migration op
        /// code.
        /// </summary>
        protected const long COMPONENT = 23;

        /// <summary>
        /// Protected, so only subclasses use it; each picks one entry as its MODULE. Entries carry
        /// explicit numbers 0 to 37, so reordering or renaming them leaves values as they are,
        /// while renumbering one changes all op codes of its module.
        /// </summary>
        protected enum Module
        {
            None = 0,
            ServiceTelemetry = 1,
            ActivateDmsServiceEntryPoint = 2,
            ActivateDmsManager = 3,
            MessagingObserver = 4,
            DatabaseController = 5,
            AreaMappingConfigurationUpdater = 6,
            AreaMappingManager = 7,
            DdmaMigrationManager = 8,
            MigrationExecutionWorkItem = 9,
            MigrationInfosBackupManager = 10,
            MigrationActionsController = 11,
            ConfirmationService = 12,
            MigrationControlService = 13,
            SplitDatabaseConfigurationService = 14,
            HintsWorkItem = 15,
            ActivationReportWorkItem = 16,
            ActivationWorkItem = 17,
            InitializationWorkItem = 18,
            InspectionExecuterWorkItem = 19,
            SystemWideImportPathInspectionExecuter = 20,
            MigrationReportWorkItem = 21,
            MigrationWorkItemAdapter = 22,
            MigrationWorkItemExportAdapter = 23,
            MigrationWorkItemReadOnlyAdapter = 24,
            RequirementsReportWorkItem = 25,
            RequirementsWorkItem = 26,
            ResetMigrationWorkItem = 27,
            ExportSettingsManager = 28,
            ImportExport = 29,
            XmlImport = 30,
            XmlExport = 31,
            MigrationWorkItem = 32,
            PostWorkWorkItem = 33,
            StructureReader = 34,
            PeldeRel = 35,
            PropertyReader = 36,
            MigrationWorkItem1 = 37,
        }
    }
}
