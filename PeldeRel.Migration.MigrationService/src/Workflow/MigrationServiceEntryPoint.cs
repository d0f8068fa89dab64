/*
 * Plug-in start-up hook that prepares the service and, when conditions allow, resumes a scheduled
 * migration. Connect resolves the client observer and registers the data path of an installed
 * component as a named string dependency. It stops early unless the configured server name is
 * blank, matches this machine's name or is one of its IP addresses. It then authenticates and
 * initializes, and it continues the migration only when the scheduler flag is set, no migration
 * lock exists and the schedule is active. Collaborating managers are resolved lazily from the work
 * item's services on first use.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.Service.Interface.Workflow;
using Torderel.Framework;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Security;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace PeldeRel.Migration.MigrationService.Workflow
{
    public class MigrationServiceEntryPoint : IPlugIn
    {
        /// <summary>
        /// Key under which the data path string is registered in the root work item's items.
        /// </summary>
        private const string DependencyKeyDataPath = "DependencyKeys.DataPath";

        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = WorkItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IScheduleManager _scheduleManager;
        private IScheduleManager ScheduleManager
        {
            get { return _scheduleManager ?? (_scheduleManager = WorkItem.Services.Get<IScheduleManager>(true)); }
        }

        private PeldeRel.Migration.ServiceContracts.IMigrationControlService _migrationControlService;
        private PeldeRel.Migration.ServiceContracts.IMigrationControlService MigrationControlService
        {
            get { return _migrationControlService ?? (_migrationControlService = WorkItem.Services.Get<PeldeRel.Migration.ServiceContracts.IMigrationControlService>(true)); }
        }

        private IMigrationLockManager _migrationLockManager;
        private IMigrationLockManager MigrationLockManager
        {
            get { return _migrationLockManager ?? (_migrationLockManager = WorkItem.Services.Get<IMigrationLockManager>(true)); }    
        }

        private IInitializationWorkItem _initializationWorkItem;
        private IInitializationWorkItem InitializationWorkItem
        {
            get { return _initializationWorkItem ?? (_initializationWorkItem = WorkItem.Services.Get<IInitializationWorkItem>(true)); }
        }

		private IEnvironmentManager _environmentManager;
        private IEnvironmentManager EnvironmentManager
		{
			get { return _environmentManager ?? (_environmentManager = WorkItem.Services.Get<IEnvironmentManager>(true)); }
		}

        private IAuthenticationService _authenticationService;
        private IAuthenticationService AuthenticationService
		{
			get { return _authenticationService ?? (_authenticationService = WorkItem.Services.Get<IAuthenticationService>(true)); }
		}

		[ServiceDependency(Required=true)]
        public WorkItem WorkItem { get; set; }

		public void Connect()
		{
		    try
		    {
                WorkItem.Services.Get<IClientObserverWorkItem>(true);

				// This is null when the component is missing or not successfully installed, and in
				// that case no dependency is registered.
				var dataPath = GetDokorgDataPath();
				if (!string.IsNullOrEmpty(dataPath))
				{
					((ManagedObjectCollection<object>)WorkItem.RootWorkItem.Items).RegisterDependency(typeof(string), DependencyKeyDataPath, dataPath);
				}

                var serverName = MigrationSettingsManager.GetSetting("WindowsServiceServerName");
                if(!string.IsNullOrWhiteSpace(serverName) && !string.Equals(Environment.MachineName, serverName, StringComparison.InvariantCultureIgnoreCase) && !IsPublicIpOfMachineName(serverName)) return;

                Authenticate();

                InitializationWorkItem.InitNuko();
		        
                // Each of these early returns ends Connect without resuming the migration, leaving
                // only the authentication and initialization above done.
                if (!MigrationSettingsManager.GetSettingDataPathSpecificAsBool("IsSchedulerRunning")) return;
                if (MigrationLockManager.GetExistingMigrationLock() != null) return;

		        var schedule = ScheduleManager.GetSchedule();
		        if (!schedule.IsActive) return;

		        InitializationWorkItem.Init(readOnly: false); //needs to run in order to overwrite the nuko service objects of the UserWorkItem set with SetCurrentUser
            
                MigrationControlService.ContinueMigrationWithRequirementsCheck();
            }
		    catch (Exception ex) when (ex.IsCatchingAllowed())
		    {
		        Tracer.ErrorException("PeldeRel.Migration.Service", ex);
		    }
		}

	    private void Authenticate()
	    {
            // Reads a private instance field of the authentication service through reflection; if
            // that field does not exist, authentication is skipped entirely.
            var runningInGenericServiceAndSession0Field = AuthenticationService.GetType().GetField("runningInGenericServiceAndSession0", BindingFlags.Instance | BindingFlags.NonPublic);
	        if (runningInGenericServiceAndSession0Field == null) return;

	        // The original value is saved so the field can be put back right after Authenticate,
	        // which limits the changed value to this one call.
	        var value = runningInGenericServiceAndSession0Field.GetValue(AuthenticationService);
	        runningInGenericServiceAndSession0Field.SetValue(AuthenticationService, false);
	        try
	        {
	            AuthenticationService.Authenticate();
	        }
	        finally
	        {
	            runningInGenericServiceAndSession0Field.SetValue(AuthenticationService, value);
	        }
	    }

        /// <summary>
        /// Returns true only when the string parses as an IP address equal to one of the addresses
        /// DNS resolves for this machine's name. A host name fails parsing and yields false, and so
        /// does a failed DNS lookup.
        /// </summary>
        private static bool IsPublicIpOfMachineName(string ip)
        {
            IPHostEntry localMachineInfo;
            try
            {
                localMachineInfo = Dns.GetHostEntry(Environment.MachineName);
            }
            catch (SocketException)
            {
                return false;
            }
            try
            {
                var newIpAddress = IPAddress.Parse(ip);
                return localMachineInfo.AddressList.Any(ipAddress => ipAddress.Equals(newIpAddress));
            }
            catch (FormatException)
            {
                return false;
            }
        }

		public void Disconnect()
		{

		}

		private string GetDokorgDataPath()
		{
            // Looks up the component by its fixed identifier and returns its active data path only
            // when the component reports a successful installation; otherwise it returns null.
            IComponent component = EnvironmentManager.GetComponent("K0005100");
            if (component != null && component.IsSuccessfullyInstalled())
            {
                return component.ActiveDataPathData;
            }
            return null;
        }
	}
}
