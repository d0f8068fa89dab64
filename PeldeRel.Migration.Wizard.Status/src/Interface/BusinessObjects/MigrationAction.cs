/*
 * Pairs a migration action with how many times it occurs, for the per-action list of the migration
 * section.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class MigrationAction
    {
        public RemoteMigrationAction Action { get; set; }

        public int CountOfThisAction { get; set; }
    }
}
