/*
 * Data access to the old archive for migration checks. It covers availability, the database path,
 * active user count, and highest numbers and document counts per table. It also reads repository
 * entries in chunks or by GUID, and revision entries by date in chunks, for the IArchiv, IBeleg
 * and IKammer tables.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using System;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface ICheckMigrationDmsClassicController
    {
        bool IsDmsClassicAvailable { get; }

        string DmsClassicDbPath { get; set; }

        int GetCountOfDmsClassicActivateUserAccounts();

        int GetMaxDokNrFromIArchiv();

        int GetMaxBelegNrFromIBeleg();

        /// <summary>
        /// Named GetMaxBelegNrFromIKammer here, while ICheckMigrationManager names its IKammer
        /// counterpart GetMaxDokNrFromIKammer.
        /// </summary>
        int GetMaxBelegNrFromIKammer();

        /// <summary>
        /// Documents are counted per table here, while ICheckMigrationManager offers a single
        /// GetCountOfDmsClassicDocuments.
        /// </summary>
        int GetCountOfDmsClassicIArchivDocuments();

        int GetCountOfDmsClassicIBelegDocuments();

        int GetCountOfDmsClassicIKammerDocuments();

        /// <summary>
        /// Chunks start at startDocumentId and hold up to chunkSize entries, so a caller steps
        /// through a table chunk by chunk.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIArchiv(int startDocumentId, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIBeleg(int startDocumentId, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIKammer(int startDocumentId, int chunkSize);

        /// <summary>
        /// Looks up one entry by GUID, which is passed as a string rather than a Guid.
        /// </summary>
        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIArchiv(string guid);

        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIBeleg(string guid);

        RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIKammer(string guid);

        /// <summary>
        /// Revision chunks start from offset and are filtered by migrationStartDate rather than by
        /// a document id.
        /// </summary>
        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIArchiv(DateTime migrationStartDate, int offset, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIBeleg(DateTime migrationStartDate, int offset, int chunkSize);

        IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIKammer(DateTime migrationStartDate, int offset, int chunkSize);
    }
}
