/*
 * Data-layer contract combining availability check, data path lookups and the sender and user
 * migrations, each taking source path before destination path.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data
{
    public interface IDmsController
    {
        bool IsPeldeRelAvailable();
        
        string GetActiveDbPathDokAb();

        IList<string> GetAllDbPathsDokAb();

        int ExecuteSenderMigration(string sourceDataPath, string destinationDataPath);

        int ExecuteUserMigration(string sourceDataPath, string destinationDataPath);
    }
}
