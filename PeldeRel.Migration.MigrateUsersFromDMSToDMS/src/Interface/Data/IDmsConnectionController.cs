/*
 * Opens DokAb connections for a given data path or the default, and reports the active and all
 * data paths.
 */
using PeldeRel.HelperLibrary.Interface.Data;
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data
{
    public interface IDmsConnectionController
    {
        IConnectionHandler CreateDokAbDbConnection(string dataPath);

        IConnectionHandler CreateDefaultDokAbConnection();

        string GetActiveDbPathDokAb();

        IList<string> GetAllDbPathsDokAb();
    }
}
