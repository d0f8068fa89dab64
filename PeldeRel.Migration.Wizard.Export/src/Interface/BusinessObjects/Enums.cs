/*
 * Collects the enumerations the export wizard uses for inspection outcomes, migration progress
 * steps, change reasons, result checks, migration context, per-item actions, activation state,
 * area mapping kind and ACL entry kind. Most members take implicit values, so a member's number is
 * its position and inserting one shifts all later numbers. Defaults follow from this:
 * default(InspectionResult) is Error, not Success, while CheckMigrationResult defaults to Success
 * and MigrationContext to MainMigration. In MigrationProgressState, None is 0,
 * ImportAblagerahmenplan is 1 and ExportBuchungsvorschlaege is 21.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// Enum for the current inspection type
    /// </summary>
    public enum InspectionResult
    {
        /// <summary>
        /// Inspection result is error
        /// </summary>
        Error,
        /// <summary>
        /// Inspection result is warning
        /// </summary>
        Warning,
        /// <summary>
        /// Inspection result is success
        /// </summary>
        Success,
        /// <summary>
        /// Inspection is not possible
        /// </summary>
        Exception,
        None,
        // The service's names of the same value (its enum holds them as aliases of Success, and its ToString may give any of them).
        Ok = Success,
        Succeded = Success,
        Successful = Success,
        NotEnough = Error, NotExecuted = None, NotExecutable = Exception, InspectionDataFound = Warning
    }

    /// <summary>
    /// Enum for the current migration state, which is shown in the wizards migration page.
    /// </summary>
    public enum MigrationProgressState
    {
        /// <summary>
        /// No migration.
        /// </summary>
        None,
        /// <summary>
        /// Transferring arp.
        /// </summary>
        ImportAblagerahmenplan,
        /// <summary>
        /// Transferring knigges.
        /// </summary>
        ImportKnigge,        
        /// <summary>
        /// Deleting arp.
        /// </summary>
        DeleteAblagerahmenplan,        
        /// <summary>
        /// Transferring clients.
        /// </summary>
        ImportMandanten,
        /// <summary>
        /// Exporting clients.
        /// </summary>
        ExportMandanten,        
        /// <summary>
        /// Exporting users.
        /// </summary>
        ExportBenutzer,        
        /// <summary>
        /// Exporting deletion table.
        /// </summary>
        ExportLoeschtabelle,        
        /// <summary>
        /// Transferring deletion table.
        /// </summary>
        ImportLoeschtabelle,        
        /// <summary>
        /// Exporting data quality.
        /// </summary>
        ExportDatenqualitaet,
        /// <summary>
        /// Transferring data quality.
        /// </summary>
        ImportDatenqualitaet,        
        /// <summary>
        /// Starting post migration work.
        /// </summary>
        StarteNachtrafo,
        /// <summary>
        /// Starting document migration.
        /// </summary>
        StarteMigrationDokumente,        
        /// <summary>
        /// Starting invoice migration.
        /// </summary>
        StarteMigrationBelege,
        /// <summary>
        /// Exporting metadata.
        /// </summary>
        ExportMetadaten,        
        /// <summary>
        /// Exporting document files.
        /// </summary>
        ExportDateien,
        /// <summary>
        /// Transferring documents.
        /// </summary>
        ImportDokumente,
        /// <summary>
        /// Transferring invoices.
        /// </summary>
        ImportBelege,
        /// <summary>
        /// Transferring GlobalImportDirectorySettings.
        /// </summary>
        ImportGlobalImportDirectorySettings,
        /// <summary>
        /// Exporting documentLinks. 
        /// </summary>
        ExportDocumentLinks,
        /// <summary>
        /// Exporting DocType ARP related to the metadata. 
        /// </summary>
        ExportArpFromDocuments,
        /// <summary>
        /// Export bookingsuggestions.
        /// </summary>
        ExportBuchungsvorschlaege,
        // The engine's read-only adapter (after activation) follows no run.
        Undetermined = None, ReadOnlyMode = None,
        // Steps the engine gives (new values at the end).
        StarteMigrationKammer, ImportKammer, StarteMigrationUnternehmen, ImportUnternehmen
    }

    /// <summary>
    /// Enum for the migration error change reason, which is shown in the details of the current migration result.
    /// </summary>
    public enum MigrationErrorChangeReason
    {
        /// <summary>
        /// Only None has an explicit value; the rest count up from it, so
        /// AnnotationNichtUebernommen is 1 and VorgangsmappenLinkNichtUebernommen is 20.
        /// </summary>
        None = 0,
        AnnotationNichtUebernommen,
        RevisionNichtUebernommen,
        RevisionNichtUebernommenAltRevision,
        KenntnisnehmerNichtUebernommen,
        PersonalnummerNichtUebernommen,
        DokumentLinkNichtUebernommen,
        StrukturElementNichtUebernommen,
        StempelNichtUebernommen,
        EigenschaftGeaendert,
        OrdnerNichtUebernommen,
        RegisterNichtUebernommen,
        KniggeNichtUebernommen,
        JahrGeaendert,
        MonatGeaendert,
        DokumentStatusGeaendert,
        WiedervorlageNichtUebernommen,
        BemerkungGekuerzt,
        StrukturElementNichtExportiert,
        /// <summary>
        /// Struktur der Altrevision nicht exportiert.
        /// </summary>
        StrukturElementNichtExportiertAltRevision,
        /// <summary>
        /// New reasons belong after this member so that existing numbers stay as they are.
        /// </summary>
        VorgangsmappenLinkNichtUebernommen,
        // Reasons another version of the wizard reads (new values at the end).
        ArpNichtUebernommen,
        ArpNichtUebernommen2,
        // Reasons the engine gives (new values at the end).
        ArbeitnehmerNichtUebernommen, VolltextAutoAktionenNichtErstellt, DokumentInBereichMandantUebernommen, DokumentInBereichAktenUebernommen,
        FristNichtUebernommen, PersonNichtUebernommen, SeminarNichtUebernommen, EreignisNichtUebernommen, AktenzeichenNichtUebernommen, FundstelleNichtUebernommen,
        // Reasons the classic export logs (new values at the end).
        AkteFehlt, TeilakteFehlt, DokuZuordnungGeaendert, NeuesteRevisionNichtUebernommen, VORGANGSMAPPE_KENNUNG_VERLOREN
    }

    /// <summary>
    /// Enum for check migration result errors
    /// </summary>
    public enum CheckMigrationResult
    {
        /// <summary>
        /// no errors found
        /// </summary>
        Success,
        /// <summary>
        /// too many documents in dms found
        /// </summary>
        TooManyDocumentsInDms,
        /// <summary>
        /// not all documents were migrated
        /// </summary>
        MissingDocumentsInDms,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Successful = Success,
        WarningDmsBigger = TooManyDocumentsInDms
    }

    /// <summary>
    /// Enum for the migration context
    /// </summary>
    public enum MigrationContext
    {
        /// <summary>
        /// Context is the main migration 
        /// </summary>
        MainMigration,
        /// <summary>
        /// Context is a error migration
        /// </summary>
        ErrorMigration,
        /// <summary>
        /// Context is a delta migration
        /// </summary>
        DeltaMigration,
        // Names another version of the wizard reads: NormalMigration is the main migration; Undefined and Manual are new values at the end.
        NormalMigration = MainMigration,
        Undefined,
        Manual,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Full = MainMigration,
        ErrorDocuments = ErrorMigration,
        Delta = DeltaMigration,
        PartialFull = ErrorMigration, ProductionDelta = DeltaMigration
    }

    /// <summary>
    /// Values run from None = 0 through MigrateOnlyCurrentRevision = 5, so default(MigrationAction)
    /// is None.
    /// </summary>
    public enum MigrationAction
    {
        None,
        Migrate,
        /// <summary>
        /// Not migrated because client was excluded for migration.
        /// </summary>
        ExcludeFromMigration,
        /// <summary>
        /// Implicit value 3, followed by MigrateWithoutRetrieve at 4 and MigrateOnlyCurrentRevision
        /// at 5.
        /// </summary>
        MigrateWithBlackmarker,
        MigrateWithoutRetrieve,
        MigrateOnlyCurrentRevision,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        NotProcessed = None,
        NONE = None,
        Processed = Migrate,
        Excluded = ExcludeFromMigration,
        Exclude = ExcludeFromMigration,
        DocumentWithBlackMarker = MigrateWithBlackmarker,
        ProcessedWithBlackmarker = MigrateWithBlackmarker,
        DocumentWithoutMailRetrieve = MigrateWithoutRetrieve,
        ProcessedButNotExported = MigrateWithoutRetrieve,
        DocumentOnlyCurrentRevision = MigrateOnlyCurrentRevision,
        SUCCESS = Migrate, Leave = None
    }

    /// <summary>
    /// State of the activation
    /// </summary>
    public enum ActivationState
    {
        /// <summary>
        /// Not activated
        /// </summary>
        None = 0,
        /// <summary>
        /// CheckRequirements
        /// </summary>
        CheckRequirements,

        /// <summary>
        /// Each working step is followed by its own error state, for example CheckRequirements at 1
        /// and ErrorCheckRequirements at 2.
        /// </summary>
        ErrorCheckRequirements,
        /// <summary>
        /// DeltaMigration ausführen
        /// </summary>
        DeltaMigration,

        /// <summary>
        /// Value 4, between DeltaMigration at 3 and CheckMigrationResult at 5.
        /// </summary>
        ErrorDeltaMigration,
        /// <summary>
        /// Check der Migration
        /// </summary>
        CheckMigrationResult,

        /// <summary>
        /// Value 6, pairing with CheckMigrationResult at 5; Running follows at 7 and Error at 8.
        /// </summary>
        ErrorCheckMigrationResult,
        /// <summary>
        /// Aktivierung läuft
        /// </summary>
        Running,
        /// <summary>
        /// Fehler bei der Aktivierung
        /// </summary>
        Error,
        /// <summary>
        /// Manual is 9, Ignored is 10 and Finished is 11, all implicit, so inserting a state before
        /// them renumbers these.
        /// </summary>
        Manual,
        Ignored,
        /// <summary>
        /// Aktivierung erfolgreich beendet
        /// </summary>
        Finished,
        // The migration service's names of these states (its enum is of another version).
        NotStarted = None,
        Activating = Running,
        Activated = Finished,
        Success = Finished,
        Failed = Error,
        FinishedWithErrors = Error,
        ActivationAborted = Error,
        Cancelled = Ignored,
        CheckResult = CheckMigrationResult,
        CheckFailed = ErrorCheckMigrationResult,
        RunningMigration = DeltaMigration,
        MigrationFailed = ErrorDeltaMigration,
        ManualActionRequired = Manual,
        CsActive = Manual, MustBeDeactivated = Manual, DeactivationSuccess = Ignored
    }

    /// <summary>
    /// Differentiates which type of Arbeitsbereichszuordnung an area mapping is related to.
    /// </summary>
    public enum AreaMappingType
    {
        /// <summary>
        /// Area mapping is related to a client
        /// </summary>
        ClientRelated,

        /// <summary>
        /// Area mapping is related to a Akten
        /// </summary>
        CaseFileRelated,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Client = ClientRelated,
        Cases = CaseFileRelated
    }

    /// <summary>
    /// Implicit values run from Akte = 0 to Unternehmen = 7 in the listed order, so
    /// default(AclEntryType) is Akte.
    /// </summary>
    public enum AclEntryType
    {
        Akte,
        Mandant,
        Mandantengruppe,
        Bereich,
        Ordner,
        Register,
        Dokument,
        Unternehmen
    }
}
