/*
 * Contract for driving migration runs: starting full or delta migrations, pausing manually or
 * automatically, and managing which documents are excluded or queued for action. It also covers
 * follow-up steps on import paths, references, mail retrieval and settings. MigrationFinished lets
 * subscribers react when a run ends.
 */
using System;

using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface
{
  public interface IMigrationExecutionWorkItem
  {
    event EventHandler<MigrationFinishedEventArgs> MigrationFinished;

    /// <summary>
    /// One call sets the same exclude flag on every document in the collection.
    /// </summary>
    void SetExcludeFlagOfDocuments(RemoteMigrationDocumentCollection documentsToExclude, bool isExcluded);

    void StartMigrationForDocumentListWithRequirementsCheck(RemoteMigrationDocumentCollection documentsToMigrate);

    void PauseMigrationManual();

    void PauseMigrationAutomatic();

    void StartDeltaMigration();

    RemoteDeltaMigrationReport GetDeltaMigrationReport();

    void StartDeltaMigrationAndUpdateState(bool repeatUntilNoNewDocumentsAvailable);
    void TransferArp();
    void SaveConfirmation(string key, bool isChecked);
    void SaveSetting(string key, string value);

    void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection);
    void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection);
    void GenerateFulltextForAllDocuments();
    void CleanImportPath(bool includeSchedulerSettings);
    void DeleteImportPathInNotActiveDataPaths();
    void UpdateInPeaKniggeReferences();
    void RemovePeaServerNameFromDb();
    void UpdateMailRetrieveMode(bool mailRetrieveEnabled);

    void WriteDmsClassicDeactivatedFlag();
  }
}
