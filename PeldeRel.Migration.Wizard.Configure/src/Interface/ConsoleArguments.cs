namespace PeldeRel.Migration.Wizard.Configure.Interface
{
  /// <summary>
  /// Defines all possible arguments for the console application
  /// </summary>
  public static class ConsoleArguments
  {
    /// <summary>
    /// Stops all migration processes (Scan, Preparing, Migration)
    /// </summary>
    public const string StopMigrationProcesses = "-StopMigrationProcesses";

    /// <summary>
    /// Installs the global migration service on the asp server.
    /// This service does the auto detection and launches the migration
    /// autonomously
    /// </summary>
    public const string InstallGlobalMigrationService = "-InstallGlobalMigrationService";

    /// <summary>
    /// Uninstalls the global migration service from the asp server
    /// </summary>
    public const string UninstallGlobalMigrationService = "-UninstallGlobalMigrationService";

    /// <summary>
    /// Activates the standard migration schedule
    /// </summary>
    public const string EnableDefaultAspSchedule = "-EnableDefaultAspSchedule";

    /// <summary>
    /// Disables all schedules on the asp server, so the migration
    /// is stopped
    /// </summary>
    public const string DisableDefaultAspSchedule = "-DisableDefaultAspSchedule";

    /// <summary>
    /// Enables the schedule which is saved in the file
    /// </summary>
    public const string EnableCustomSchedule = "-EnableCustomSchedule";

    /// <summary>
    /// Checks which settings must be done for the asp server
    /// </summary>
    public const string CheckAspScenario1 = "-CheckAspScenario1";

    /// <summary>
    /// Checks which settings must be done for the asp client
    /// </summary>
    public const string CheckAspScenario2 = "-CheckAspScenario2";

    /// <summary>
    /// Restores LogFiles.zip file
    /// </summary>
    public const string RestoreLogFiles = "-RestoreLogFiles";

    /// <summary>
    /// Restores MigrationSettings.zip file
    /// </summary>
    public const string RestoreMigrationSettings = "-RestoreMigrationSettings";

    /// <summary>
    /// Lists all possible DDMA plug-ins
    /// </summary>
    public const string ListDdmaPlugIns = "-ListDdmaPlugIns";

    /// <summary>
    /// Executes the DDMA plug-in which is defined by
    /// a plug-in key
    /// </summary>
    public const string ExecuteDdmaPlugIn = "-ExecuteDdmaPlugIn";

    /// <summary>
    /// Command which defines a DDMA plug-in id
    /// </summary>
    public const string PlugInKey = "-PlugInKey";

    /// <summary>
    /// Command which defines a windows registry key
    /// </summary>
    public const string RegistrationKey = "-RegistrationKey";
  }
}
