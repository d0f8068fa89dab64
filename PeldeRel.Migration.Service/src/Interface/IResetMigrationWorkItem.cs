/*
 * Contract for resetting migration state in the file system and in the database.
 */
namespace PeldeRel.Migration.Service.Interface
{
  public interface IResetMigrationWorkItem
  {
    void ResetFileSystem();
    void ResetDatabase();
  }
}
