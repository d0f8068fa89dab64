/*
 * Gives the current user id, finds migration users by id or lists them all, and gets or replaces
 * the current migration user.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IUserManager
    {
        int GetUserId();

        RemoteExtendedMigrationUsersCollection GetMigrationUsers();

        MigrationUser GetMigrationUser(int userId);

        MigrationUser GetCurrentMigrationUser();

        void SetCurrentMigrationUser(MigrationUser migrationUser);
    }
}
