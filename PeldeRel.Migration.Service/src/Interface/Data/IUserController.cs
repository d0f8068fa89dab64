/*
 * Finds a user's id from a MigrationUser, reads a user by id, lists all users, and adds a user,
 * returning an int.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IUserController
    {
        int GetUserId(MigrationUser migrationUser);

        MigrationUser GetUser(int userId);

        RemoteExtendedMigrationUsersCollection GetMigrationUsers();

        int AddUser(MigrationUser migrationUser);
    }
}
