/*
 * The service page of the diagnostics tool: the local settings (server named for this machine, PEA database of the
 * active data path, central configuration server) as state before the view is made; ReadCurrentConfiguration puts
 * what a recognition server has active (data path, configuration server, lifetime status, whether its configuration
 * server is the local one) into state; the recognition's Windows services of a machine and their control.
 */
using System;
using System.Linq;
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(IServiceAdminWorkItem))]
    public class ServiceAdminWorkItem : DiagWorkItemBase, IServiceAdminWorkItem
    {
        /// <summary>
        /// The machine given to the last ShowWindowsServices call; ForEachService runs every
        /// service action on it and then refreshes its list. It stays null until
        /// ShowWindowsServices has been called.
        /// </summary>
        private string machineName;

        public ServiceAdminWorkItem()
            : base(typeof(IServiceAdminWorkItem), SmartPartKeys.ServiceAdminView)
        {
        }

        private IServiceAdminManager ServiceAdminManager => this.Services.Get<IServiceAdminManager>(true);

        /// <summary>
        /// The base class calls this before it makes the view. The CentralConfigurationServer value
        /// set here is also what ReadCurrentConfiguration compares the server's answer with.
        /// </summary>
        protected override void LoadState()
        {
            this.State[StateKeys.ServerInDb] = this.ServiceAdminManager.GetServerNameInDb();
            this.State[StateKeys.LocalDataPath] = this.ServiceAdminManager.GetLocalDbFullName();
            this.State[StateKeys.CentralConfigurationServer] = this.ServiceAdminManager.GetCentralConfigurationServer();
            this.State[StateKeys.LocalDefinedHost] = this.ServiceAdminManager.GetLocalDefinedHost();
        }

        /// <summary>
        /// The machine is remembered so that later start, stop, restart and start-mode actions go
        /// to the same machine.
        /// </summary>
        public void ShowWindowsServices(string machineName)
        {
            this.machineName = machineName;
            this.State[StateKeys.WindowsServices] = this.ServiceAdminManager.GetDDAServices(machineName);
        }

        /// <summary>
        /// Each service action below goes through ForEachService, so the service list is read again
        /// after it.
        /// </summary>
        public void StartServices(string[] serviceNames) => this.ForEachService(serviceNames, this.ServiceAdminManager.StartService);

        public void StopServices(string[] serviceNames) => this.ForEachService(serviceNames, this.ServiceAdminManager.StopService);

        public void RestartServices(string[] serviceNames) => this.ForEachService(serviceNames, this.ServiceAdminManager.RestartService);

        public void SetAutomaticStartOfService(string[] serviceNames) => this.ForEachService(serviceNames, this.ServiceAdminManager.SetAutomaticStartOfService);

        public void SetManualStartOfService(string[] serviceNames) => this.ForEachService(serviceNames, this.ServiceAdminManager.SetManualStartOfService);

        public string GetServerNameInDb() => this.ServiceAdminManager.GetServerNameInDb();

        public string GetLocalDefinedHost() => this.ServiceAdminManager.GetLocalDefinedHost();

        /// <summary>
        /// The new host is put into state after it is saved, so the view sees the value without
        /// reloading everything.
        /// </summary>
        public void SetLocalDefinedHost(string definedHost)
        {
            this.ServiceAdminManager.SetLocalDefinedHost(definedHost);
            this.State[StateKeys.LocalDefinedHost] = definedHost;
        }

        public void ReadCurrentConfiguration(string serverName)
        {
            // These start as null so that a failed call keeps what was read before it. For
            // example, if GetCurrentDdaCcs times out, dataPath keeps its value and ccs and status
            // stay null.
            string dataPath = null, ccs = null, status = null;
            try
            {
                dataPath = this.ServiceAdminManager.GetCurrentDdaDataPath(serverName);
                ccs = this.ServiceAdminManager.GetCurrentDdaCcs(serverName);
                status = this.ServiceAdminManager.GetCurrentDdaLifeTimeStatus(serverName);
            }
            catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException)
            {
                // A server that does not answer has no active configuration: the page shows the failure.
                Torderel.Framework.Diagnostics.Tracer.Error(typeof(ServiceAdminWorkItem).Namespace, ex);
            }

            // The server's configuration server is compared with the local one, ignoring case.
            // When the server did not answer, ccs is null, so the result is false unless the
            // stored central server is null too.
            this.State[StateKeys.CcsAreEqual] = string.Equals(ccs, this.State[StateKeys.CentralConfigurationServer] as string, StringComparison.OrdinalIgnoreCase);
            // State is written even after a failure, so values from an earlier server are replaced
            // rather than left showing.
            this.State[StateKeys.ActiveDdaDataPath] = dataPath;
            this.State[StateKeys.ActiveDdaCcs] = ccs;
            this.State[StateKeys.ActiveDdaLifetimeStatus] = status;
        }

        /// <summary>
        /// The recognition manager is resolved on each call, because this work item keeps no
        /// property for it.
        /// </summary>
        public void ReinitializeSmartfix() => this.Services.Get<IDDAManager>(true).ReinitializeSmartfix();

        /// <summary>
        /// A null array counts as empty. Each name is passed with the remembered machine, in the
        /// order (service name, machine). An exception from an action ends the loop and skips the
        /// refresh.
        /// </summary>
        private void ForEachService(string[] serviceNames, Action<string, string> action)
        {
            foreach (var serviceName in serviceNames ?? Enumerable.Empty<string>())
            {
                action(serviceName, this.machineName);
            }

            // The list is read again after the actions, even when no name was given, so the state
            // shows each service as it now is.
            this.ShowWindowsServices(this.machineName);
        }
    }
}
