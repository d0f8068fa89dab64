/*
 * Resets a migration through two separate calls, one for files and one for the database.
 */
namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IResetMigrationManager
    {
        void ResetFileSystem();

        void ResetDatabase();
    }
}
