/*
 * Defines the migration's states, error codes, progress steps and document sources, and the work
 * item that drives the whole migration. The work item exports clients, users, employees, deletion
 * tables, data quality data and documents from DMS-Classic and imports them into DMS, with
 * separate export and import methods for each kind of data. Document methods take an
 * ISchedulerSettings that carries block size, thread count, the flags for what to migrate and the
 * delta bookkeeping. Migrate runs everything, the Migrate overload with a list re-runs failed
 * documents, and the delta members handle later incremental runs.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Business.Indexing;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Held in ISchedulerSettings.MigrationState and passed to
    /// ISchedulerSettings.OnExecutionFinished when a run ends.
    /// </summary>
    public enum EnumMigrationState
    {
        /// <summary>
        /// Migration is ready
        /// </summary>
        Ready,

        /// <summary>
        /// Migration is still running
        /// </summary>
        Running,

        /// <summary>
        /// Migration is set to break
        /// </summary>
        Break,

        /// <summary>
        /// Error bei der Migration
        /// </summary>
        Error,

        /// <summary>
        /// Migration ist beendet
        /// </summary>
        Finished,

        /// <summary>
        /// Die Migration wurde abgebrochen
        /// </summary>
        Break2,

        // Values the workflow (031) and the service (055) use as well.
        Aborted,
        Broken,
        Completed,
        DataProcessing,
        Failed,
        Idle,
        Initialized,
        Inspecting,
        InspectionComplete,
        MigrationBreak,
        MigrationFinished,
        MigrationPause,
        MigrationStop,
        NotStarted,
        Paused,
        Prepared,
        Start,
        UnexpectedCancel,
        UserCondition

    }

    /// <summary>
    /// Stored in ISchedulerSettings.MigrationErrorCode next to MigrationErrorMessage; None is the
    /// value for no error.
    /// </summary>
    public enum EnumMigrationErrorCode
    {
        None,
        Unknown,
        KillExportDocumentsFailed,
        AccessDenied,
        DeltaMigrationNotAllowed,
        CoreserverNotAvailable,

        // Values the workflow (031) and the service (055) use as well.
        ApplicationIsLocked,
        CouldNotLock,
        Datenbanksperrung,
        InvalidDateDelta,
        MetadataDeltaNotAllowed,
        MigrationLockFail,
        NoStarttime,
        OtherException,
        ProcessWouldNotClose,
        Programmablauf,
        Success,
        UndefinedError,
        UnknownError

    }

    /// <summary>
    /// Exposed through IMigrationWorkItem.EnumMigrationProgressState to tell which step is active.
    /// Values are numbered from 0 in declaration order, so adding members anywhere but the end
    /// shifts the numbers of later ones.
    /// </summary>
    public enum EnumMigrationProgressState
    {
        None,
        ImportAblagerahmenplan,
        ImportKnigge,
        DeleteAblagerahmenplan,
        ImportMandanten,
        ExportMandanten,
        ExportBenutzer,
        ExportArbeitnehmer,
        ExportLoeschtabelle,
        ImportLoeschtabelle,
        ExportDatenqualitaet,
        ImportDatenqualitaet,
        StarteNachtrafo,
        StarteMigrationDokumente,
        StarteMigrationBelege,
        StarteMigrationKammer,
        ExportMetadaten,
        ExportDateien,
        ImportDokumente,
        ImportBelege,
        ImportKammer,
        ImportGlobalImportDirectorySettings,
        ExportDocumentLinks,
        ExportArpFromDocuments,
        ExportBuchungsvorschlaege,
        StarteMigrationUnternehmen,
        ImportUnternehmen,

        // Values the workflow (031) and the service (055) use as well.
        AutomatischerNachtrafo,
        Clients,
        DeletingFilingPlans,
        ExportAfrFromOldServer,
        ExportArp,
        ExportBoucherProposal,
        ExportClientsProgress,
        ExportDatenqualitaetProgress,
        ExportDeletedProgress,
        ExportDocLinks,
        ExportDocumentsRuns,
        ExportFiles,
        ExportMetadata,
        ExportUsersProgress,
        ExportXmlPackets,
        FilingPlan,
        ImportDatenqualitaetProgress,
        ImportDeletedProgress,
        ImportDocumentsArchiveRuns,
        ImportDocumentsRuns,
        ImportDokumenteBO,
        ImportDokumenteKammer,
        ImportSystemwideImportSettings,
        Knigge,
        LADE_IMPORTVERZEICHNIS_EINSTELLUNGEN,
        MigrateBoDocuments,
        MigrateCompanyFileCabinetDocuments,
        MigrateMissingDocumentsProgress,
        MigratingDocument,
        MigrationArchiveRuns,
        MigrationBenutzerExport,
        MigrationDatenqualitaetEintragExport,
        MigrationDeleteAfrExportData,
        MigrationDeleteTableExport,
        MigrationDeleteTableImport,
        MigrationDetenqualitaetImport,
        MigrationDocumentsRuns,
        MigrationImportAfrExportData,
        MigrationImportabkData,
        MigrationMandantenExport,
        MigrationMandantenImport,
        MigrationMigrateBelege,
        MigrationMigrateDokumente,
        MigrationStartenNachtrafo,
        MigrationstartNotStarted,
        ProcessMixedDomains,
        ProcessingClassicArchiveDocumentsProgress,
        ProcessingClassicBelegDocumentsProgress,
        ProcessingClassicKammerDocumentsProgress,
        VbsAbfragen

    }

    /// <summary>
    /// Quelle eines Dokuments im DMS-Classic
    /// </summary>
    public enum DocumentSourceClassic
    {
        /// <summary>
        /// Chooses the DMS-Classic store that ExportImportSingleDocument reads the document number
        /// from; Archiv, Beleg and Kammer also have their own next-ID and import flags in
        /// ISchedulerSettings.
        /// </summary>
        Archiv,
        Beleg,
        Kammer,
        Unternehmen,

        // Values the workflow (031) and the service (055) use as well; the first ones name a source above (031's run
        // passes one name, its document export switches on the other).
        Archive = Archiv,
        BelegArchive = Beleg,
        Chamber = Kammer,
        CompanyFileCabinet = Unternehmen,
        CustomerClassic,
        CustomerClassicArchive,
        I_ARCHIV,
        I_BELEG,
        I_KAMMER,
        I_UNTERNEHMEN,
        Unknown,
        iBelege,
        Temp = Unknown,
        Voucher = Beleg,
        DmsArchiv = Archiv,
        DmsBeleg = Beleg,
        DmsImportUnternehmen = Unternehmen,
        DmsKammer = Kammer,

    }

    /// <summary>
    /// Drives the migration; StartMigration, RequestPause, the read-only paths and
    /// SchedulerSettings expose the state of the run to callers.
    /// </summary>
    public interface IMigrationWorkItem
    {
        void RunMigration();
        /// <summary>
        /// updateModus defaults to false, so callers that leave it out use the non-update mode.
        /// </summary>
        void ImportIndex(bool iBeleg, bool updateModus = false);
        void ImportKnigge();
        void ImportClients();
        void ImportBoData();
        void ImportDocuments(ISchedulerSettings schedulerSettings);
        void SetOcrState();
        void ExportIndex();
        /// <summary>
        /// Maps a DMS-Classic domain number to an EnumDomains value; the bool reports whether the
        /// mapping was set.
        /// </summary>
        bool SetDomainMapping(int source, PeldeRel.Base.Interface.EnumDomains destination);

        /// <summary>
        /// Sets the domain configuration.
        /// </summary>
        /// <param name="domain">Domain.</param>
        /// <param name="name">Name.</param>
        /// <param name="masterDataType">Type of the master data.</param>
        /// <returns>The result of the domain configuration .</returns>
        EnumDomainConfigurationError SetDomainConfiguration(PeldeRel.Base.Interface.EnumDomains domain, string name, EnumMasterDataType masterDataType);

        void DeleteIndex();
        void SetImportPathForDataPathEnviromentWithProfil();
        void ExportClients();
        void ExportBoData();
        /// <summary>
        /// Metadata and file contents are exported by separate calls, each using the settings of
        /// the current run.
        /// </summary>
        void ExportDocumentXmlMetadata(ISchedulerSettings schedulerSettings);
        void ExportDocuments(ISchedulerSettings schedulerSettings);

        /// <summary>
        /// Exportiert ein einzelnes Dokument und importiert es sofort
        /// </summary>
        /// <param name="dokuNr">DokuNr</param>
        void ExportImportSingleDocument(int dokuNr, DocumentSourceClassic documentSource, ISchedulerSettings schedulerSettings);

        /// <summary>
        /// Migration starten
        /// </summary>
        void Migrate();

        /// <summary>
        /// Fehlerhafte Dokumente erneut migrieren.
        /// </summary>
        void Migrate(List<PeldeRel.Business.MigrationLog> docList);

        /// <summary>
        /// Alle fehlenden oder fehlerhaften Dokumente erneut erzeugen.
        /// </summary>
        void MigrateAllMissingDocuments();

        /// <summary>
        /// Definiert das Starten der Migration.
        /// </summary>
        bool StartMigration { get; set; }

        /// <summary>
        /// Migration der Benutzer-Informationen
        /// </summary>
        void ExportUsers();

        /// <summary>
        /// Migration der Arbeitnehmer-Informationen
        /// </summary>
        void ExportEmployees();

        /// <summary>
        /// Importiert die Migrationsdaten der Benutzer
        /// </summary>
        void ImportUsers();

        /// <summary>
        /// Migration der Arbeitnehmer-Informationen
        /// </summary>
        void ImportEmployees();

        /// <summary>
        /// Exportieren der Löschtabelle
        /// </summary>
        void ExportDeleted();

        /// <summary>
        /// Importieren der Löschtabelle in DMS
        /// </summary>
        void ImportDeleted(bool clear);

        /// <summary>
        /// Setzt den Final Lauf-Zähler bei dokumenten erhöht in das ID-Property.
        /// Setzt die Exportzeit in das dazugehörige Property. Setzt die Importzeit in das dazugehörige Property.
        /// </summary>
        void UpdateFinalMetaData();

        /// <summary>
        /// Exportieren der Datenqualitätsdaten
        /// </summary>
        void ExportDatenqualitaet();

        /// <summary>
        /// Importiert die Datenqualitätsdaten in DMS
        /// </summary>
        void ImportDatenqualitaet();

        /// <summary>
        /// Überprüft ob der aktuelle Benutzer ein DMS Mandanten-Admin ist
        /// </summary>
        /// <returns></returns>
        bool CheckCurrentUserIsAdmin();

        /// <summary>
        /// Erstellt ein SmartPart-Migrationsview und zeigt es im Anwendungsfenster an
        /// </summary>
        void CreateAndShowSmartPartMigrationView();

        /// <summary>
        /// Importpfad löschen
        /// </summary>
        void CleanImportPath(bool includeSchedulerSettings);

        void RequestPause();

        string ActiveDataPath { get; }

        string ImportPath { get; }

        /// <summary>
        /// The same kind of settings object the document methods accept, here read-only for the
        /// active run.
        /// </summary>
        ISchedulerSettings SchedulerSettings { get; }

        EnumMigrationProgressState EnumMigrationProgressState { get; set; }

        /// <summary>
        /// The delta members work on documents changed since the last run, as described by the
        /// DeltaMigration dates and next IDs in ISchedulerSettings; GetDeltaDocuments returns them
        /// as MigrationLog entries.
        /// </summary>
        void MigrateDelta();
        int GetDeltaDocumentCount();
        List<PeldeRel.Business.MigrationLog> GetDeltaDocuments();

        void WriteSchedulerSettings();
        void GenerateFulltextForAllDocuments();
        
        /// <summary>
        /// Deletes the Import Path From all non active data paths.
        /// </summary>
        void DeleteImportPathInNotActiveDataPaths();
        /// <summary>
        /// Aktualisiert die Knigge-Commands falls der Eingangskorb in der neuen Datenbank nicht in der Id-Liste steht.
        /// Wird auch durch die PIR gerufen.
        /// </summary>
        void KorrektKniggesToImportedArp();
        /// <summary>
        /// Setzt den Status von offenen Outlookverknüpfungen auf zur Übernahme bereit.
        /// </summary>
        void UpdateInPeaKniggeReferences();
        void RemovePeaServerNameFromDb();
        void IntenalTestsCreateMigrationSettings();
        void TransferFieldMapping();
    }
}
