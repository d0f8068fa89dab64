/*
 * Installs, removes and inspects Windows services and changes their run account. Install and
 * uninstall build a command line and hand it to ServiceManager.exe from the configuration
 * database's system path, waiting for that process to exit. The installed service runs the generic
 * service host from the same folder. Account lookup and change go through the WMI Win32_Service
 * class, and the configuration database manager is taken lazily from the work item's services.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Security;
using System.ServiceProcess;
using Torderel.ConfigDB;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
  using PeldeRel.Migration.Service.Interface.Business;

  [Service(typeof(IInstallWindowsServiceManager))]
    public class InstallWindowsServiceManager : IInstallWindowsServiceManager
    {
      #region Constants

      private const string ArgumentActionInstall = "-action=install";
      private const string ArgumentActionUninstall = "-action=uninstall";
      private const string ArgumentPlugInCategory = "-PlugInCategory";
      /// <summary>
      /// Passed inside the -svcbin value, so it reaches the service host's own command line rather
      /// than ServiceManager.exe.
      /// </summary>
      private const string ArgumentServiceRunLevel = "-SvcRunLevel=2000";

      /// <summary>
      /// Muss angegeben werden, für x86 environment
      /// Hinweis: x64 windows users können normal operieren
      /// </summary>
      private const string ArgumentRegEventMessageFile = "-regeventmsgfile=NET4x86";

      #endregion
      #region Members
      private readonly WorkItem _workItem;
      #endregion

      #region Private Properties

      private IConfigDBManager _configDbManager;

      private IConfigDBManager ConfigDbManager
      {
        get { return _configDbManager ?? (_configDbManager = _workItem.Services.Get<IConfigDBManager>(true)); }
      }

      private IConfigDB ConfigDb
      {
        get { return ConfigDbManager.ConfigDB; }
      }

      #endregion
      #region Constructor
      [InjectionConstructor]
        public InstallWindowsServiceManager([ServiceDependency] WorkItem workItem  )
        {
            _workItem = workItem;
        }
        #endregion

      #region IInstallWindowsServiceManager

      /// <summary>
      /// Prüft ob ein Service (Windows Dienst) im Betriebsystem installiert ist.
      /// </summary>
      /// <param name="serviceName">Der Name des zu suchenden Service </param>
      /// <returns>True wenn vorhanden.</returns>
      public bool IsServiceInstalled(string serviceName)
      {
        // Compares ServiceName exactly, so the match is case-sensitive and the display name is not
        // considered.
        return ServiceController.GetServices().Any(serviceController => serviceController.ServiceName == serviceName);
      }

      /// <summary>
      /// Installiert auf dem Windows-System einen bestimmten Dienst.
      /// </summary>
      /// <param name="name">Name des Diensts.</param>
      /// <param name="description">Beschreibung des Dienstes.</param>
      /// <param name="user">Benutzeraccount mit dem der Dienst laufen soll.</param>
      /// <param name="startType">Starttype des Dienstes.</param>
      public void InstallService(string name, string description, string user, string startType)
      {
        // All four values end up inside double quotes on the command line, so embedded quotes are
        // escaped first.
        name = EscapeArgument(name);
        description = EscapeArgument(description);
        user = EscapeArgument(user);
        startType = EscapeArgument(startType);
        string systemPath = Path.Combine(ConfigDb.SystemPath, "Torderel.Framework.RemoteServiceModel.GenericService2010.exe");
        // The -svcbin value carries the host's complete command line as one quoted argument, with
        // the executable path in doubled quotes: for host path C:\Sys\Host.exe and name Mig it
        // reads -svcbin="""C:\Sys\Host.exe"" Mig -PlugInCategory -SvcRunLevel=2000".
        string args = "-svcbin=" + "\"\"\"" + systemPath + "\"\"" + " " + name + " " + ArgumentPlugInCategory + " " + ArgumentServiceRunLevel + "\"";
        // The description is used both as the service description and as its display name.
        string ddos = "-action=install" + " -svcname=" + "\"" + name + "\"" + " -svcdesc=" + "\"" + description + "\"" + " -svcdispname=" + "\"" + description + "\"" + " " + args + " " + "-user=" + "\"" + user + "\""
          + " -svcstarttype=" + "\""+ startType +"\"" + " " + ArgumentRegEventMessageFile;
        ExecuteServiceManager(ddos);

      }

      /// <summary>
      /// Deinstalliert einen Windows-Dienst vom System.
      /// </summary>
      /// <param name="name">Name des Dienstes.</param>
      public void UninstallService(string name)
      {
        // Only the service name is needed; ServiceManager.exe performs the removal, and this call
        // returns once the tool has exited.
        string args = "-action=uninstall" + " -svcname=" + "\"" + EscapeArgument(name) + "\"";
        ExecuteServiceManager(args);
      }

      /// <summary>
      /// Ändert den Benutzeraccount eines Service.
      /// </summary>
      /// <param name="serviceName">Name des Dienstes.</param>
      /// <param name="username">Windows Benutzername.</param>
      /// <param name="password">Passwort.</param>
      /// <returns>True wenn erfolgreich.</returns>
      public bool ChangeServiceUser(string serviceName, string username, SecureString password)
      {
        // The name sits inside single quotes in the WMI object path, which is why EscapeWmiValue
        // is applied.
        var service = new ManagementObject(new ManagementPath("Win32_Service.Name='" + EscapeWmiValue(serviceName) + "'"));

        // Win32_Service.Change takes eleven arguments in fixed order; the nulls leave display
        // name, path, type, error control, start mode, desktop interaction and load order settings
        // unchanged, and only the seventh and eighth, the start account and its password, are set.
        var returnCode = service.InvokeMethod("Change", new object[] { null, null, null, null, null, null, username, password.DangerousSecureStringToString(), null, null, null });
        // Change returns 0 on success; any other code is traced and reported as false rather than
        // thrown.
        if ((uint)returnCode != 0)
        {
          // Failed
          Tracer.Error("PeldeRel.Migration.Service", string.Format("Change of migration service user failed with code {0}", returnCode));
          return false;
        }

        return true;
      }

      /// <summary>
      /// Liefert den Benutzernamen, mit welchem der Dienst ausgeführt wird.
      /// </summary>
      /// <param name="serviceName">Servicename.</param>
      /// <returns>Benutzername.</returns>
      public string GetServiceUser(string serviceName)
      {
      if (!IsServiceInstalled(serviceName))
        {
          return null;
        }

      var query = new ManagementObject(new ManagementPath("Win32_Service.Name='" + EscapeWmiValue(serviceName) + "'"));
      // Get loads the object's properties; startname is the account the service runs under, such
      // as LocalSystem or a domain user.
      query.Get();

      return query["startname"].ToString();
      }

      #endregion

      #region Private Methods
      private void ExecuteServiceManager(string arguments)
      {
      var serviceKdragentPath = Path.Combine(ConfigDb.SystemPath, "ServiceManager.exe");

      var startInfo = new ProcessStartInfo
      {
        FileName = serviceKdragentPath,
        Arguments = arguments,
        WorkingDirectory = ConfigDb.SystemPath
      };

      // Blocks the caller until the tool exits; the tool's exit code is not passed back, and a
      // null result from Process.Start is tolerated.
      using (var process = Process.Start(startInfo))
      {
        process?.WaitForExit();
      }
      }

      private static string EscapeArgument(string value)
      {
        // Prefixes each double quote with a backslash, so My "Svc" becomes My \"Svc\"; null stays
        // null.
        return value?.Replace("\"", "\\\"");
      }

      private static string EscapeWmiValue(string value)
      {
        // Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        // are not doubled again: O'Neil\Svc becomes O\'Neil\\Svc.
        return value?.Replace("\\", "\\\\").Replace("'", "\\'");
      }
      #endregion
    }
}
