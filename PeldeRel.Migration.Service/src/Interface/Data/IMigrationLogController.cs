/*
 * Writes log entries together with a user id and a data path id, and reads the last migration
 * state for one data path.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IMigrationLogController
    {
        void WriteLog(MigrationLogEntry logEntry, int userId, int dataPathId);

        RemoteMigrationState GetLastMigrationState(int dataPathId);
    }
}
