/*
 * Workflow contract supplying DatapathInfos and running the combined user and sender migration
 * from source to destination path.
 */
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Workflow
{
    public interface IMainWorkItemHandler
    {
        DatapathInfos GetDataPathInfos();

        void ExecuteUserAndSenderMigration(string sourceDataPath, string destinationDataPath);
    }
}
