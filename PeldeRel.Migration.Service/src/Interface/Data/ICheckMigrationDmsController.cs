/*
 * Data access to the new system for migration checks. It counts migrated documents, creates and
 * drops the GUID and revision comparison tables, and adds entries to them. It lists missing
 * documents and revisions and matches given documents against the database. It also reads
 * scheduler settings and migration logs, and deletes documents by table.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Business;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface ICheckMigrationDmsController
    {
        int GetCountOfMigratedDocumentsInPeldeRel();

        /// <summary>
        /// Create and drop come in pairs for both the GUID table and the revision table.
        /// </summary>
        void CreateTableForDmsClassicGuids();

        void DropTableForDmsClassicGuids();

        void DropTableForDmsClassicRevisions();

        void CreateTableForDmsClassicRevisions();

        void AddRepositoryEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> dmsClassicRepositoryEntries);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList();

        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetMissingRevisionsList(DateTime? finishedDate);

        /// <summary>
        /// Takes a list of entries and returns entries, so a caller can filter a chunk read from
        /// the old archive.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentsNotInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentRevisionsInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents);

        /// <summary>
        /// Returns scheduler settings from this controller, even though scheduling has its own
        /// IScheduleController.
        /// </summary>
        ISchedulerSettings GetSchedulerSettings();

        IReadOnlyList<MigrationLog> GetMigrationLogs();

        /// <summary>
        /// Same signature as on ICheckMigrationManager: a short table code and two nullable
        /// filters.
        /// </summary>
        void DeleteNotMidratedDocuments(short table, int? nextDocumentId, DateTime? modifyDate);
    }
}
