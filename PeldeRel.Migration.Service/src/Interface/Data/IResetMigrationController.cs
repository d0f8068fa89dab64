/*
 * Deletes a directory's contents and resets the database through separate calls.
 */
namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IResetMigrationController
    {
        void DeleteDirectoryContent(string directoryPath);

        void ResetDatabase();
    }
}
