namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// The keys for settings in the <see cref="IMigrationConfigurationService"/>
    /// </summary>
    public static class SettingsKeys
    {
        /// <summary>
        /// Key to check if the schedule timer is already set. To fire an event, the scheduler must be active, too.
        /// </summary>
        public const string IsTimeConfigurationActive = "IsTimeConfigurationActive";

        /// <summary>
        /// Key to check if the scheduler is active. When the schedule timer is active, an event is fired.
        /// </summary>
        public const string IsSchedulerRunning = "IsSchedulerRunning";

        /// <summary>
        /// Key to get the last requirements report
        /// </summary>
        public const string LastRequirementsReport = "LastRequirementsReport";

        /// <summary>
        /// Key to get the last requirements report V2
        /// </summary>
        public const string LastRequirementsReportV2 = "LastRequirementsReportV2";

        /// <summary>
        /// Key to get the last migration report
        /// </summary>
        public const string LastMigrationReport = "LastMigrationReport";

        /// <summary>
        /// Key to get the last activation report
        /// </summary>
        public const string LastActivationReport = "LastActivationReport";

        /// <summary>
        /// Key to get the windows service configuration time
        /// </summary>
        public const string WindowsServiceConfigurationTime = "WindowsServiceConfigurationTime";

        /// <summary>
        /// Key to get user that the service should run with
        /// </summary>
        public const string WindowsServiceWhiteListUser = "WindowsServiceWhiteListUser";

        /// <summary>
        /// Key to get server name of windows service
        /// </summary>
        public const string WindowsServiceServerName = "WindowsServiceServerName";

        /// <summary>
        /// Key to if first migration is finished
        /// </summary>
        public const string IsFirstMigrationFinished = "IsFirstMigrationFinished";

        /// <summary>
        /// Key to force use of time configuration. If True, this will override all global data-path-specific
        /// schedule settings.
        /// </summary>
        public const string ForceUseTimeConfiguration = "ForceUseTimeConfiguration";

        /// <summary>
        /// Key to store the users name who is assigned to the running migration
        /// </summary>
        public const string ConnectedUser = "ConnectedUser";

        /// <summary>
        /// Key to store the computer name who is assigned to the running migration
        /// </summary>
        public const string RunningMigration = "RunningMigration";

        /// <summary>
        /// Key to store the current Service Mode of migration service (Migration/Export)
        /// </summary>
        public const string ServiceMode = "ServiceMode";

        /// <summary>
        /// Key to store the current migration path
        /// </summary>
        public const string MigrationDataPath = "MigrationDataPath";

        /// <summary>
        /// Key to store the last migration context
        /// </summary>
        public const string LastMigrationContext = "LastMigrationContext";

        /// <summary>
        /// Key to store if this is migration is a mittelstand migration
        /// </summary>
        public const string IsMittelstand = "IsMittelstand";
    }
}
