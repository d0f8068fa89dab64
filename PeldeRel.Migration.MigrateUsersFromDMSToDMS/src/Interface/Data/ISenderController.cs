/*
 * Reads Sender records from a database path and inserts a given Sender list at a path.
 */
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data;
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data
{
    public interface ISenderController
    {
        IList<Sender> GetSenders(string dbPath);

        int InsertSenders(IList<Sender> senders, string dbPath);
    }
}
