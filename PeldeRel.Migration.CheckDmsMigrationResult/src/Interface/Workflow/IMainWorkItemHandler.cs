/*
 * Declares the main workflow's entry points. Missing and excluded documents are both shown from a
 * RemoteCheckMigrationReport, missing revisions from their own report type, and Retry starts again
 * from a classic database path.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow
{
    /// <summary>
    /// MainWorkItemHandler
    /// </summary>
    public interface IMainWorkItemHandler
    {
        void ShowMissingDocuments(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteCheckMigrationReport checkMigrationReport);
        void ShowDocumentsWithMissingRevisions(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteCheckMigrationRevisionsReport checkMigrationRevisionsReport);
        void ShowExcludedDocuments(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteCheckMigrationReport checkMigrationReport);
        void Retry(string dmsClassicDbPath);
    }
}
