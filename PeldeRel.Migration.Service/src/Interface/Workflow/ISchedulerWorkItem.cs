/*
 * Declares start, continue and stop for scheduled migration runs, where one Start overload limits
 * a run to given documents.
 */
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface ISchedulerWorkItem
    {
        bool IsRunning { get; }

        void Start();

        void Start(RemoteMigrationDocumentCollection documentsToMigrate);

        void Continue();

        void Stop();
    }
}
