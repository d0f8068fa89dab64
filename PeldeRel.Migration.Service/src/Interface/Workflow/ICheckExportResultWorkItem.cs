/*
 * Builds a check report of the export result; stopping it is a separate Terminate call.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface ICheckExportResultWorkItem
    {
        RemoteCheckMigrationReport RunGetExportResult();

        void Terminate();
    }
}
