/*
 * Business contract reporting document-system availability and returning the active DokAb database
 * path and all such paths.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Business
{
    public interface IDmsManager
    {
        #region Methods

        bool IsPeldeRelAvailable();

        string GetActiveDbPathDokAb();

        IList<string> GetAllDbPathsDokAb();

        #endregion
    }
}
