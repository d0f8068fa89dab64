/*
 * Checks and repairs how the migration Windows service is set up for the logged-on user. Whether
 * it is installed is looked up once in the service controller list and cached. Account checks read
 * the service's start name through WMI and compare the user's last domain password change with a
 * configuration time the caller passes in. ConfigureService runs a helper executable from the
 * migration component's program folder and waits for it. The environment manager and the component
 * are resolved from the work item on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Base.Business;
  [Service(typeof (IMigrationServiceManager))]
  public class MigrationServiceManager : IMigrationServiceManager
  {
    private bool? _isServiceInstalled;
    private readonly WorkItem _workItem;
    private IEnvironmentManager? _environmentManager;
    private IComponent? _migrationComponent;

    private IEnvironmentManager EnvironmentManager => this._environmentManager ?? (this._environmentManager = this._workItem.Services.Get<IEnvironmentManager>(true));

    private IComponent MigrationComponent => this._migrationComponent ?? (this._migrationComponent = this.EnvironmentManager.GetComponent("K0000264"));

    private static string Domain => Environment.UserDomainName;

    private static string UserName => Environment.UserName;

    [InjectionConstructor]
    public MigrationServiceManager([ServiceDependency] WorkItem workItem) => this._workItem = workItem;

    public string ServiceName => "PeldeRel.Migration.MigrationService";

    public bool IsServiceInstalled()
    {
      bool? isServiceInstalled = this._isServiceInstalled;
      if (isServiceInstalled.HasValue)
        return isServiceInstalled.Value;
      // The first call scans all installed services for an exact name match. The answer then stays
      // cached for this instance, so a service installed later is not seen.
      this._isServiceInstalled = new bool?(ServiceController.GetServices().Any<ServiceController>(serviceController => serviceController.ServiceName == this.ServiceName));
      return this._isServiceInstalled.Value;
    }

    public bool IsMigrationServiceRegisteredUnderCurrentUser(DateTime windowsServiceConfigurationTime) => this.IsMigrationServiceRegisteredUnderUser(MigrationServiceManager.UserName, windowsServiceConfigurationTime);

    public bool IsMigrationServiceRegisteredUnderUser(
      string userName,
      DateTime windowsServiceConfigurationTime)
    {
      if (string.IsNullOrWhiteSpace(userName))
        return false;
      using ManagementObject serviceObject = new ManagementObject(new ManagementPath($"Win32_Service.Name='{this.ServiceName}'"));
      return string.Compare($"{MigrationServiceManager.Domain}\\{userName}", serviceObject["startname"].ToString(), StringComparison.InvariantCultureIgnoreCase) == 0 && !MigrationServiceManager.HasUserPasswordChanged(userName, windowsServiceConfigurationTime);
    }

    public bool ConfigureService()
    {
      Process? configureServiceProcess = this.StartChangeServiceUserProcess();
      configureServiceProcess?.WaitForExit();
      // Exit code 1 from the helper counts as success. A helper that could not be started gives
      // false.
      return configureServiceProcess != null && configureServiceProcess.ExitCode == 1;
    }

    private Process? StartChangeServiceUserProcess()
    {
      try
      {
        string fileName = Path.Combine(this.MigrationComponent.ProgPath, "PeldeRel.Migration.Wizard.ChangeServiceUser.exe");
        return Process.Start(new ProcessStartInfo()
        {
          FileName = fileName,
          WorkingDirectory = this.MigrationComponent.ProgPath,
          Arguments = $"\"{MigrationServiceManager.Domain}\" \"{MigrationServiceManager.UserName}\"",
          UseShellExecute = true
        });
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        // Exceptions that IsSystemException does not flag end here as null, so ConfigureService
        // reports false. Flagged ones propagate.
        return (Process) null;
      }
    }

    /// <summary>
    /// A password change strictly after the configuration time means the stored service password is
    /// stale.
    /// </summary>
    private static bool HasUserPasswordChanged(string userName, DateTime windowsServiceConfigurationTime) => MigrationServiceManager.GetLastUserPasswordChangeDate(userName) > windowsServiceConfigurationTime;

    private static DateTime GetLastUserPasswordChangeDate(string userName)
    {
      try
      {
        // A user who is not found in the domain yields MaxValue, which counts as a changed
        // password, so the registration check fails.
        using PrincipalContext context = new PrincipalContext(ContextType.Domain);
        using UserPrincipal? principal = UserPrincipal.FindByIdentity(context, userName);
        return principal?.LastPasswordSet ?? DateTime.MaxValue;
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        Tracer.Error("PeldeRel.Migration.Wizard", ex);
      }
      return DateTime.MaxValue;
    }
  }
