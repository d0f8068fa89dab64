/*
 * The diagnostics tool's service administration: the recognition service's Windows services on a machine (listed,
 * started, stopped, restarted, start type set through the service control manager), the local settings (the server
 * this machine is set to use, the PEA database of the active data path, the central configuration server) and what a
 * recognition server has active (data path, configuration server, lifetime status), asked from its diagnostic service.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using PeldeRel.Pea.Diag.Globals;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Business
{
    [Service(typeof(IServiceAdminManager))]
    public class ServiceAdminManager : IServiceAdminManager
    {
        /// <summary>The services of the recognition ("Dokumentenanalyse") on a machine are named after it.</summary>
        private const string ServiceNamePart = "PeldeRel.Recognition";

        /// <summary>
        /// Setting looks up both names first in the app settings and then as environment variables.
        /// </summary>
        private const string ServerSetting = "PeldeRel.Recognition.Server";

        private const string CentralConfigurationServerSetting = "PeldeRel.Recognition.CentralConfigurationServer";

        private readonly WorkItem workItem;

        [InjectionConstructor]
        public ServiceAdminManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private IClientHelper ClientHelper => this.workItem.Services.Get<IClientHelper>(true);

        public List<IWindowsService> GetDDAServices(string machineName)
        {
            // Keeps every service whose name contains the part anywhere, ignoring case, so
            // "peldeRel.recognition.Worker" would match. State and StartType hold the enum names,
            // such as "Running" and "Automatic".
            return ServiceController.GetServices(machineName)
                .Where(s => s.ServiceName.IndexOf(ServiceNamePart, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(s => (IWindowsService)new WindowsService
                {
                    Name = s.ServiceName,
                    DisplayName = s.DisplayName,
                    State = s.Status.ToString(),
                    StartType = s.StartType.ToString(),
                    MachineName = machineName,
                }).ToList();
        }

        public void StartService(string serviceName, string machineName)
        {
            using (var service = new ServiceController(serviceName, machineName))
            {
                service.Start();
                // Start returns once the request is sent. Waiting up to one minute for Running
                // makes the call end only when the service is up, and WaitForStatus throws
                // System.ServiceProcess.TimeoutException if the minute runs out first.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
            }
        }

        public void StopService(string serviceName, string machineName)
        {
            using (var service = new ServiceController(serviceName, machineName))
            {
                service.Stop();
                // Same pattern as StartService, waiting for Stopped instead.
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
            }
        }

        public void RestartService(string serviceName, string machineName)
        {
            // The start is issued only after the stop has reached Stopped; if stopping throws or
            // times out, the service is not started again.
            this.StopService(serviceName, machineName);
            this.StartService(serviceName, machineName);
        }

        /// <summary>
        /// "auto" and "demand" are the values sc.exe takes for automatic and manual start.
        /// </summary>
        public void SetAutomaticStartOfService(string serviceName, string machineName) => SetStartType(serviceName, machineName, "auto");

        public void SetManualStartOfService(string serviceName, string machineName) => SetStartType(serviceName, machineName, "demand");

        public string GetServerNameInDb() => this.ClientHelper.GetServerName();

        public string GetLocalDbFullName()
        {
            var dataPath = this.ClientHelper.GetDataPathOfComponent(DatabaseKeys.PeaDbComponentId);
            // Null when the component has no data path; otherwise the database file name joined to
            // that folder.
            return dataPath == null ? null : Path.Combine(dataPath, DatabaseKeys.PeaDbFilename);
        }

        public string GetLocalDefinedHost() => Setting(ServerSetting);

        /// <summary>
        /// Sets the variable for this process only, so Setting returns the new value only while the
        /// app settings have no entry of that name. A null value removes the variable.
        /// </summary>
        public void SetLocalDefinedHost(string definedHost) => Environment.SetEnvironmentVariable(ServerSetting, definedHost);

        public string GetCentralConfigurationServer() => Setting(CentralConfigurationServerSetting);

        public string GetCurrentDdaDataPath(string serverName) => this.Ask(serverName, service => service.GetActiveDataPath());

        public string GetCurrentDdaCcs(string serverName) => this.Ask(serverName, service => service.GetActiveCentralConfigurationServer());

        public string GetCurrentDdaLifeTimeStatus(string serverName) => this.Ask(serverName, service => service.GetLifetimeStatus().ToString());

        public bool IsSameMachine(string machineOne, string machineTwo) => string.Equals(Normalize(machineOne), Normalize(machineTwo), StringComparison.OrdinalIgnoreCase);

        private static string Normalize(string machine)
        {
            if (string.IsNullOrEmpty(machine) || machine == "." || machine.Equals("localhost", StringComparison.OrdinalIgnoreCase) || machine == "127.0.0.1")
            {
                return Environment.MachineName;
            }

            return machine.Split('.')[0];
        }

        private static void SetStartType(string serviceName, string machineName, string startType)
        {
            // For machine "srv1", service "X" and "auto" the arguments are \\srv1 config "X"
            // start= auto. sc.exe needs the space after "start=", and an empty or "." machine
            // drops the prefix so the change is made on this machine.
            var target = string.IsNullOrEmpty(machineName) || machineName == "." ? string.Empty : @"\\" + machineName + " ";
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sc.exe", target + "config \"" + serviceName + "\" start= " + startType) { UseShellExecute = false, CreateNoWindow = true }))
            {
                // Blocks until sc.exe has ended. Process.Start can return null, and the
                // null-conditional call skips the wait in that case.
                process?.WaitForExit();
            }
        }

        /// <summary>One call to the server's diagnostic service; the channel is closed after it (its connection is
        /// given back).</summary>
        private T Ask<T>(string serverName, Func<PeldeRel.Recognition.IDiagnosticServices, T> call)
        {
            var service = this.ClientHelper.GetDiagnosticService(serverName);
            // Null when the service is not a WCF communication object; then neither Close nor
            // Abort is called.
            var channel = service as System.ServiceModel.ICommunicationObject;
            try
            {
                var answer = call(service);
                // Close is inside the try, so a failing close also leads to Abort and a rethrow.
                // On success the channel is closed before the answer is returned.
                channel?.Close();
                return answer;
            }
            catch
            {
                channel?.Abort();
                // throw; passes the original exception and stack to the caller after the channel
                // has been aborted.
                throw;
            }
        }

        /// <summary>
        /// An app setting wins. Only a missing one (null) falls back to the environment variable of
        /// the same name, so an empty app setting is returned as empty.
        /// </summary>
        private static string Setting(string name) => ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name);

        /// <summary>
        /// Plain holder for the values GetDDAServices copies out of each ServiceController.
        /// </summary>
        private sealed class WindowsService : IWindowsService
        {
            public string Name { get; set; }

            public string DisplayName { get; set; }

            public string State { get; set; }

            public string StartType { get; set; }

            public string MachineName { get; set; }
        }
    }
}
