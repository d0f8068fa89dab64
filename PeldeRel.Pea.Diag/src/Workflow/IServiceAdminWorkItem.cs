/*
 * Workflow side of service administration. Its actions take arrays of service names and no machine
 * name, unlike IServiceAdminManager, which handles one service on a named machine.
 */
namespace PeldeRel.Pea.Diag.Workflow
{
    public interface IServiceAdminWorkItem
    {
        void ShowWindowsServices(string machineName);
        void StartServices(string[] serviceNames);
        void StopServices(string[] serviceNames);
        void RestartServices(string[] serviceNames);
        void SetAutomaticStartOfService(string[] serviceNames);
        void SetManualStartOfService(string[] serviceNames);
        string GetServerNameInDb();
        string GetLocalDefinedHost();
        void SetLocalDefinedHost(string definedHost);
        void ReadCurrentConfiguration(string serverName);
        void ReinitializeSmartfix();
    }
}
