/*
 * Declares the contract for a document migration worker. It exposes read-only state and progress
 * figures for callers to poll, a few settable switches, and commands for full, delta or
 * listed-document migration and follow-up steps on the target archive. Every command returns void,
 * so callers learn of finished steps only through the single event.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface IMigrationWorkItemAdapter : IDisposable
    {
        #region members

        RemoteMigrationConfiguration MigrationConfiguration { get; }
        /// <summary>
        /// Unlike the status figures below, the pause flag can be written directly as well as
        /// through RequestPause.
        /// </summary>
        bool IsPaused { get; set; }

        RemoteMigrationState MigrationState { get; }
        RemoteMigrationProgressState ProgressState { get; }
        int Progress { get; }
        int ProgressCurrentBlocks { get; }
        TimeSpan TimeLeft { get; }
        TimeSpan TotalTimeElapsed { get; }
        int DocumentsToMigrate { get; }
        int DocumentsMigrated { get; }
        int LastBlockNumberStart { get; }
        int LastBlockNumberEnd { get; }
        bool MigrateDocumentsWithBlackmarkerEnabled { get; set; }
        bool MigrateDocumentsWithMailRetrieveEnabled { get; set; }
        bool IsDeltaMigrationAllowed { get; }
        #endregion

        #region methods

        void Init();
        void Update();
        int GetDeltaDocumentCount();

        TimeSpan GetEstimatedTimeForDocumentCount(int documentCount);

        void Migrate();

        void MigrateDelta();

        /// <summary>
        /// The collection is typed as object, so the compiler does not check what callers pass
        /// here.
        /// </summary>
        void MigrateMissingDocuments(object remoteMigrationDocumentCollection);

        void RequestPause();

        void UpdateMigrationConfiguration(RemoteMigrationConfiguration remoteMigrationConfiguration);

        void ResetMigrationConfiguration();

        void SetAreaMappingConfiguration(RemoteAreaMappingConfiguration areaMappingConfiguration);

        void TransferArp();

        void GenerateFulltextForAllDocuments();

        void SetOcrState();

        void CleanImportPath(bool includeSchedulerSettings);

        void DeleteImportPathInNotActiveDataPaths();

        void UpdateInPeaKniggeReferences();

        void RemovePeaServerNameFromDb();

        /// <summary>
        /// Both logging methods take a read-only list, so an implementation cannot change the
        /// caller's list through this parameter.
        /// </summary>
        void AddErrorLogEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList);

        void AddAllErrorLogEntriesAtOnce(IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList);

        void TransferFieldMapping();

        void UpdateFinalMetaData();
        #endregion

        /// <summary>
        /// Being a plain EventHandler, it gives subscribers only the sender and EventArgs, not
        /// which step finished.
        /// </summary>
        event EventHandler OnMigrationStepFinished;
    }
}
