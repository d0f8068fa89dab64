/*
 * Builds check reports for migrated documents and for their revisions in two separate runs;
 * Terminate is a separate call.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface ICheckMigrationResultFromDbWorkItem
    {
        RemoteCheckMigrationReport RunGetMigrationResultFromDb();

        RemoteCheckMigrationRevisionsReport RunGetMigrationRevisionsResult();

        void Terminate();
    }
}
