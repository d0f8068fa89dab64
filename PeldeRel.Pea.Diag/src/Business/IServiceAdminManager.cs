/*
 * Contract for the recognition service's Windows services on a named machine: list them, start,
 * stop, restart, and set automatic or manual start. It also reads the server name stored in the
 * database, the local database name, the local host setting, the central configuration server, and
 * a server's data path, configuration server and lifetime status.
 */
using System.Collections.Generic;

namespace PeldeRel.Pea.Diag.Business
{
    public interface IServiceAdminManager
    {
        List<IWindowsService> GetDDAServices(string machineName);
        void StartService(string serviceName, string machineName);
        void StopService(string serviceName, string machineName);
        void RestartService(string serviceName, string machineName);
        void SetAutomaticStartOfService(string serviceName, string machineName);
        void SetManualStartOfService(string serviceName, string machineName);
        string GetServerNameInDb();
        string GetLocalDbFullName();
        string GetLocalDefinedHost();
        string GetCentralConfigurationServer();
        string GetCurrentDdaDataPath(string serverName);
        string GetCurrentDdaCcs(string serverName);
        string GetCurrentDdaLifeTimeStatus(string serverName);
        void SetLocalDefinedHost(string definedHost);
        bool IsSameMachine(string machineOne, string machineTwo);
    }
}
