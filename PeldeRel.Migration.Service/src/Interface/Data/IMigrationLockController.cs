/*
 * Opens and closes a lock connection by application name, and checks by SQL session id whether one
 * exists.
 */
namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IMigrationLockController
    {
        int OpenLockConnection(string applicationName);

        void CloseLockConnection(string applicationName);

        bool IsLockConnectionExisting(int sqlSessionId, string applicationName);
    }
}
