/*
 * Carries the two totals of a migration run, migrated senders and updated users, as settable
 * integers that start at zero.
 */
using PeldeRel.Base.Interface.Dto;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Business
{
    public class SenderUserMigrationReport
    {
        public int CountMigratedSenders  { get; set; }
        public int CountUpdatedUsers { get; set; }
    }
}
