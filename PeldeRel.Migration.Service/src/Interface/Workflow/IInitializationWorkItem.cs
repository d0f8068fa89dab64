/*
 * Initializes the service, with or without read-only mode, and exposes the migration adapter.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface IInitializationWorkItem
    {
        IMigrationWorkItemAdapter MigrationWorkItemAdapter { get; }

        void InitNuko();

        void Init(bool readOnly);
    }
}
