/*
 * Declares the checks that compare the old archive with the migrated data. It counts users and
 * documents on both sides, reads the IArchiv, IBeleg and IKammer tables one entry at a time or in
 * chunks, and keeps a repository of GUIDs and revisions. AddRepositoryEntries fills that
 * repository, the list methods query it, and DeleteDmsClassicGuidRepository removes it. The
 * interface itself enforces no order among these calls.
 */
using System; 
using System.Collections.Generic;
using PeldeRel.Business;

using PeldeRel.Business.Indexing;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface ICheckMigrationManager
    {
        bool IsDmsClassicAvailable { get; }

        /// <summary>
        /// Settable, unlike the IsDmsClassicAvailable flag above, so the old archive's database
        /// path can be changed while the service runs.
        /// </summary>
        string DmsClassicDbPath { get; set; }

        int GetCountOfDmsClassicActivateUserAccounts();

        int GetCountOfDmsClassicDocuments();

        int GetCountOfMigratedDocumentsInPeldeRel();

        void InitDmsClassicGuidRepository();

        void InitDmsClassicRevisionsRepository();

        void DeleteDmsClassicGuidRepository();

        void AddRepositoryEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> dmsClassicRepositoryEntries);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList();

        /// <summary>
        /// finishedDate is nullable, so a caller may ask for missing revisions without giving a
        /// date.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetMissingRevisionsList(DateTime? finishedDate);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentsNotInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentRevisionsInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList();

        int GetMaxDokNrFromIArchiv();

        int GetMaxBelegNrFromIBeleg();

        int GetMaxDokNrFromIKammer();

        /// <summary>
        /// These return int? rather than int, so a caller must handle a null next id for each
        /// table.
        /// </summary>
        int? GetNextDocumentIdClassicKammer();

        int? GetNextDocumentIdClassicArchive();

        int? GetNextDocumentIdClassicBeleg();

        /// <summary>
        /// Entry chunks are addressed by a starting document id and a chunk size, so a caller pages
        /// through a table by advancing startDocumentId.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIArchiv(int startDocumentId, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIBeleg(int startDocumentId, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIKammer(int startDocumentId, int chunkSize);

        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIArchiv(string guid);

        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIBeleg(string guid);

        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIKammer(string guid);

        DateTime? GetMigrationStartDate();

        DateTime? GetDeltaMigrationLastDokDate();

        DateTime? GetDeltaMigrationLastBelegDate();

        DateTime? GetDeltaMigrationLastKammerDate();

        /// <summary>
        /// The table is passed as a short code; nextDocumentId and modifyDate may each be null.
        /// </summary>
        void DeleteNotMidratedDocuments(short table, int? nextDocumentId, DateTime? modifyDate);

        /// <summary>
        /// Because of params, a caller may pass any number of change reasons, including none;
        /// results are keyed by Guid.
        /// </summary>
        IReadOnlyDictionary<Guid, MigrationLog> GetChangeLogEntriesForChangeReason(params EnumAenderungsNummer[] changeReasons);

        /// <summary>
        /// Revision chunks are addressed by a migration start date plus an offset rather than by a
        /// document id.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIArchiv(DateTime migrationStartDate, int offset, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIBeleg(DateTime migrationStartDate, int offset, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIKammer(DateTime migrationStartDate, int offset, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetErrorLogDocumentList();
    }
}
