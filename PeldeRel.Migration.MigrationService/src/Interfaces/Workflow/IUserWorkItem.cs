/*
 * Declares reading and replacing the migration user that an implementation currently holds.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;

namespace PeldeRel.Migration.MigrationService.Interfaces.Workflow
{
    public interface IUserWorkItem
    {
        MigrationUser GetCurrentUser();
        void SetCurrentUser(MigrationUser migrationUser);
    }
}
