/*
 * Creates, finds and removes two kinds of lock, one for the GUI and one for the migration, each
 * created for a process id.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationLockManager
    {
        MigrationLock CreateGuiLock(int processId);

        MigrationLock CreateMigrationLock(int processId);

        void RemoveGuiLock(MigrationLock guiLock);

        void RemoveMigrationLock(MigrationLock migrationLock);

        MigrationLock GetExistingGuiLock();

        MigrationLock GetExistingMigrationLock();

        /// <summary>
        /// Checks an existing lock against a process id, for example one from GetExistingGuiLock,
        /// to tell a lock held by the caller from a lock held by another process.
        /// </summary>
        bool IsOwnGuiLock(MigrationLock migrationLock, int processId);

        bool IsOwnMigrationLock(MigrationLock migrationLock, int processId);
    }
}
