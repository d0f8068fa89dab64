/*
 * Reads one argument of the form "/Command:path", hands the path to DataPathManager to create or
 * upgrade a data path, and exits with 0 on success and 1 otherwise. Start runs inside app.Run and
 * stores the outcome in the static Result, which Main reads afterwards.
 */
using System;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.Wizard.CreateDmsDataPath
{
  public class Program : Application<UIWorkItem>
  {
    /// <summary>
    /// Gets or sets the arguments.
    /// </summary>
    private string[] Arguments { get; set; }

    /// <summary>
    /// Gets or sets the result.
    /// </summary>
    private static bool Result { get; set; }

    /// <summary>
    /// Main entry point for the application.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
      var app = new Program { ConfigurationProfile = new AppConfigProfile(), Arguments = args };
      app.Run();

      // Result starts as false, so a missing argument, a missing colon or an unknown command all
      // exit with 1.
      return Result ? 0 : 1;
    }

    /// <summary>
    /// Starts the application.
    /// </summary>
    protected override void Start()
    {
      if (Arguments.Length < 1)
      {
        return;
      }

      var dataPath = GetDataPath();
      if (string.IsNullOrEmpty(dataPath))
      {
        return;
      }

      // Matched by prefix, case-insensitively, before the colon; "/CreateDataPath:D:\Data" creates
      // the path, "/UpgradeDataPath:D:\Data" upgrades it.
      if (Arguments[0].StartsWith("/CreateDataPath", StringComparison.CurrentCultureIgnoreCase))
      {
        var manager = new DataPathManager(RootWorkItem);
        Result = manager.CreateAndUpgradeDataPath(dataPath);
      }

      if (Arguments[0].StartsWith("/UpgradeDataPath", StringComparison.CurrentCultureIgnoreCase))
      {
        var manager = new DataPathManager(RootWorkItem);
        Result = manager.UpgradeDataPath(dataPath);
      }
    }

    private string GetDataPath()
    {
      // Splits at the first colon only, so "/CreateDataPath:D:\Data" yields "D:\Data" and keeps
      // the drive colon.
      int keyIndex = Arguments[0].IndexOf(":", StringComparison.CurrentCultureIgnoreCase);
      if (keyIndex  < 0)
      {
        return null;
      }

      return Arguments[0].Substring(keyIndex + 1);
    }
  }
}
