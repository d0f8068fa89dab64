/*
 * Implements the individual hosted-setup checks that ConfigureWorkItem ORs together. Each returns
 * either Success (0) or one flag of CheckAspScenarioResult. The checks read the Windows service
 * installer, the shared migration settings, ConfigDB and the domain user directory, and change
 * none of them. Helper services come from the injected work item's Services on first use and are
 * cached in fields.
 */
using System;
using System.Security.Principal;
using Torderel.ConfigDB;
using Torderel.ConfigDB.CentralConfiguration;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Wizard.Configure.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Configure.Business
{
    using System.DirectoryServices.AccountManagement;

    /// <summary>
    /// Registered as the ICheckAspScenarioManager service, which is where ConfigureWorkItem obtains
    /// it.
    /// </summary>
    [Service(typeof(ICheckAspScenarioManager))]
    public class CheckAspScenarioManager : ICheckAspScenarioManager
    {
        private readonly WorkItem _workItem;

        private IMigrationSettingsManager _migrationSettingsManager;

        private IInstallWindowsServiceManager _installWindowsServiceManager;

        private IConfigDBManager _configDbManager;

        /// <summary>
        /// Built by the object builder with the owning work item, whose Services supply every other
        /// dependency.
        /// </summary>
        [InjectionConstructor]
        public CheckAspScenarioManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IInstallWindowsServiceManager InstallWindowsServiceManager
        {
            get { return _installWindowsServiceManager ?? (_installWindowsServiceManager = _workItem.Services.Get<IInstallWindowsServiceManager>(true)); }
        }

        private IConfigDBManager ConfigDbManager
        {
            get
            {
                return _configDbManager ?? (_configDbManager = _workItem.Services.Get<IConfigDBManager>(true));
            }
        }

        private IConfigDB ConfigDb
        {
            get { return ConfigDbManager.ConfigDB; }
        }

        public CheckAspScenarioResult CheckIfWindowsServiceIsInstalled()
        {
            // Checks the migration service itself. The broker service has its own check further
            // down.
            if (InstallWindowsServiceManager.IsServiceInstalled("PeldeRel.Migration.MigrationService"))
            {
                return CheckAspScenarioResult.Success;
            }
            else
            {
                return CheckAspScenarioResult.WindowsServiceNotInstalled;
            }
        }

        public CheckAspScenarioResult CheckIfWindowsServiceUserIsCorrect(string domain, string user)
        {
            // Example: domain CORP and user svc give CORP\svc, which matches a service account of
            // corp\SVC because the comparison ignores case.
            string requiredServiceUser = domain + "\\" + user;
            string serviceUser = InstallWindowsServiceManager.GetServiceUser("PeldeRel.Migration.MigrationService");

            if (string.Compare(requiredServiceUser, serviceUser, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                return CheckAspScenarioResult.WindowsServiceUserNotCorrect;
            }

            return CheckAspScenarioResult.Success;
        }

        /// <exception cref="PrincipalServerDownException">The server that stores the principal object could not be found or contacted.</exception>
        /// <exception cref="PrincipalOperationException">The principal could not be retrieved.</exception>
        public CheckAspScenarioResult CheckIfUserPasswordChanged(string user)
        {
            string windowsServiceConfigurationTimeString = MigrationSettingsManager.GetSetting("WindowsServiceConfigurationTime");

            // A missing configuration time is reported as a wrong service user, not as a changed
            // password.
            if (windowsServiceConfigurationTimeString == null)
            {
                return CheckAspScenarioResult.WindowsServiceUserNotCorrect;
            }

            // Parsed with the current culture. Text that does not parse is reported as a changed
            // password.
            if (!DateTime.TryParse(windowsServiceConfigurationTimeString, out var windowsServiceConfigurationTime))
            {
                return CheckAspScenarioResult.WindowsServiceUserPasswordChanged;
            }

            if (HasUserPasswordChanged(user, windowsServiceConfigurationTime))
            {
                return CheckAspScenarioResult.WindowsServiceUserPasswordChanged;
            }

            return CheckAspScenarioResult.Success;
        }

        public CheckAspScenarioResult CheckIsForceUseTimeConfigurationSet()
        {
            // Reads the flag that ConfigureWorkItem writes as bool text when enabling or disabling
            // a schedule.
            bool forceUseTimeConfiguration = MigrationSettingsManager.GetSettingAsBool("ForceUseTimeConfiguration");

            if (!forceUseTimeConfiguration)
            {
                return CheckAspScenarioResult.ForceUseTimeConfigurationNotSet;
            }

            return CheckAspScenarioResult.Success;
        }

        public CheckAspScenarioResult CheckIfWindowsBrokerServiceInstalled()
        {
            // All three parts written by InstallBrokerService must be present. If any one is
            // missing, including a server name recorded for another machine, the single flag 0x08
            // is returned.
            bool migrationBrokerServiceInstalled = InstallWindowsServiceManager.IsServiceInstalled("PeldeRel.Migration.MigrationBrokerService");
            bool migrationBrokerServicePlugInInConfigDb = IsMigrationBrokerServicePlugInInConfigDb();
            // Compared with invariant culture, ignoring case. The empty name written on uninstall
            // never matches.
            bool migrationBrokerServiceServerNameCorrect = string.Compare(MigrationSettingsManager.GetSetting("WindowsServiceServerName"), Environment.MachineName, StringComparison.InvariantCultureIgnoreCase) == 0;

            if (!migrationBrokerServiceInstalled || !migrationBrokerServicePlugInInConfigDb || !migrationBrokerServiceServerNameCorrect)
            {
                return CheckAspScenarioResult.WindowsBrokerServiceNotInstalled;
            }

            return CheckAspScenarioResult.Success;
        }

        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="AccessDeniedException">The given user has no access to resource specified in the connection string.</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in: K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        private bool IsMigrationBrokerServicePlugInInConfigDb()
        {
            // A null lookup result means the plug-in is not registered under that name and
            // version.
            return ConfigDb.GetComponent("K0000264").GetPlugIn("PeldeRel.Migration.MigrationBrokerService", "4.0.0.0") != null;
        }

        private static bool HasUserPasswordChanged(string userName, DateTime windowsServiceConfigurationTime)
        {
            // Strictly later: a password set at exactly the recorded time counts as unchanged.
            return GetLastUserPasswordChangeDate(userName) > windowsServiceConfigurationTime;
        }

        private static DateTime GetLastUserPasswordChangeDate(string userName)
        {
            // The context is disposed after the lookup, and the principal is only read inside the
            // using block.
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
            {
                using (UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(context, userName))
                {
                    // An unknown user, or one with no recorded password change, yields
                    // DateTime.MaxValue. That is later than any configuration time, so the check
                    // reports a changed password.
                    return userPrincipal?.LastPasswordSet ?? DateTime.MaxValue;
                }
            }
        }
    }
}
