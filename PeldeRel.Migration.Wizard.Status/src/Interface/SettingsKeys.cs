/*
 * Names the stored migration settings. Each value equals its constant's name, and each one is used
 * both as the lookup key in the settings service and as a key of the explanation map.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface
{
    public static class SettingsKeys
    {
        public const string IsTimeConfigurationActive = "IsTimeConfigurationActive";
        public const string IsSchedulerRunning = "IsSchedulerRunning";
        public const string WindowsServiceConfigurationTime = "WindowsServiceConfigurationTime";
        public const string WindowsServiceWhiteListUser = "WindowsServiceWhiteListUser";
        public const string IsFirstMigrationFinished = "IsFirstMigrationFinished";
        public const string ForceUseTimeConfiguration = "ForceUseTimeConfiguration";
        public const string ConnectedUser = "ConnectedUser";
        public const string RunningMigration = "RunningMigration";
    }
}
