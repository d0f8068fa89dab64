/*
 * Installs, removes and inspects a Windows service by name, and changes the account it runs under.
 * The password is passed as a SecureString, and ChangeServiceUser returns a bool.
 */
using System.Security;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IInstallWindowsServiceManager
    {
        bool IsServiceInstalled(string serviceName);

        void InstallService(string name, string description, string user, string startType);

        void UninstallService(string name);

        bool ChangeServiceUser(string serviceName, string username, SecureString password);

        string GetServiceUser(string serviceName);
    }
}
