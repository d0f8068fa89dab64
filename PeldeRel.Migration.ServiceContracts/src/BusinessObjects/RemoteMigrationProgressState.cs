namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// state of Migration progress
    /// </summary>
    public enum RemoteMigrationProgressState
    {
        /// <summary>
        /// none state
        /// </summary>
        None,

        /// <summary>
        /// import arp state
        /// </summary>
        ImportAblagerahmenplan,

        /// <summary>
        /// import knigge state
        /// </summary>
        ImportKnigge,

        /// <summary>
        /// delete arp state
        /// </summary>
        DeleteAblagerahmenplan,

        /// <summary>
        /// import clients state
        /// </summary>
        ImportMandanten,

        /// <summary>
        /// export clients state
        /// </summary>
        ExportMandanten,

        /// <summary>
        /// export users state
        /// </summary>
        ExportBenutzer,

        /// <summary>
        /// export delete table state
        /// </summary>
        ExportLoeschtabelle,

        /// <summary>
        /// import delete table state
        /// </summary>
        ImportLoeschtabelle,

        /// <summary>
        /// export data quality state
        /// </summary>
        ExportDatenqualitaet,

        /// <summary>
        /// import data quality state
        /// </summary>
        ImportDatenqualitaet,

        /// <summary>
        /// post processing state
        /// </summary>
        StarteNachtrafo,

        /// <summary>
        /// postprocessing Dokumente state
        /// </summary>
        StarteMigrationDokumente,

        /// <summary>
        /// finished Belege state
        /// </summary>
        StarteMigrationBelege,

        /// <summary>
        /// finished Kammer state
        /// </summary>
        StarteMigrationKammer,

        /// <summary>
        /// export metadata state
        /// </summary>
        ExportMetadaten,

        /// <summary>
        /// export files state
        /// </summary>
        ExportDateien,

        /// <summary>
        /// import documents state
        /// </summary>
        ImportDokumente,

        /// <summary>
        /// import belege state
        /// </summary>
        ImportBelege,

        /// <summary>
        /// import kammer state
        /// </summary>
        ImportKammer,

        /// <summary>
        /// import global import directorySetting state
        /// </summary>
        ImportGlobalImportDirectorySettings,

        /// <summary>
        /// export DocumentLinks state
        /// </summary>
        ExportDocumentLinks,

        /// <summary>
        /// Export ARP from documents
        /// </summary>
        ExportArpFromDocuments,

        /// <summary>
        /// export Buchungsvorschläge state
        /// </summary>
        ExportBuchungsvorschlaege,

        /// <summary>
        /// post processing Unternehmen state
        /// </summary>
        StarteMigrationUnternehmen,

        /// <summary>
        /// import Unternehmen state
        /// </summary>
        ImportUnternehmen,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Undetermined,
        ReadOnlyMode,

        // The workflow's (031) progress steps under the step they are.
        AutomatischerNachtrafo = StarteNachtrafo,
        Clients = ImportMandanten,
        DeletingFilingPlans = DeleteAblagerahmenplan,
        ExportArp = ExportArpFromDocuments,
        ExportClientsProgress = ExportMandanten,
        ExportDatenqualitaetProgress = ExportDatenqualitaet,
        ExportDeletedProgress = ExportLoeschtabelle,
        ExportDocLinks = ExportDocumentLinks,
        ExportDocumentsRuns = ExportDateien,
        ExportUsersProgress = ExportBenutzer,
        ExportXmlPackets = ExportMetadaten,
        FilingPlan = ImportAblagerahmenplan,
        ImportDatenqualitaetProgress = ImportDatenqualitaet,
        ImportDeletedProgress = ImportLoeschtabelle,
        ImportDocumentsArchiveRuns = ImportDokumente,
        ImportDocumentsRuns = ImportDokumente,
        ImportDokumenteBO = ImportKammer,
        ImportDokumenteKammer = ImportKammer,
        Knigge = ImportKnigge,
        LADE_IMPORTVERZEICHNIS_EINSTELLUNGEN = ImportGlobalImportDirectorySettings,
        MigrateMissingDocumentsProgress = StarteNachtrafo,
        MigratingDocument = StarteMigrationDokumente,
        MigrationArchiveRuns = StarteMigrationDokumente,
        MigrationDocumentsRuns = StarteMigrationDokumente,
        ProcessMixedDomains = StarteMigrationUnternehmen,
        ProcessingClassicArchiveDocumentsProgress = StarteMigrationDokumente,
        ProcessingClassicBelegDocumentsProgress = StarteMigrationBelege,
        ProcessingClassicKammerDocumentsProgress = StarteMigrationKammer,
        VbsAbfragen = ExportMetadaten,
    }
}
