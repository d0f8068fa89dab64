/*
 * Writes migration log entries and reads the last migration state; unlike IMigrationLogController,
 * these methods take no user or data path id.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationLogManager
    {
        void WriteLog(MigrationLogEntry logEntry);

        RemoteMigrationState GetLastMigrationState();
    }
}
