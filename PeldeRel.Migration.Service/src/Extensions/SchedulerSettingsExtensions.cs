/*
 * Turns the scheduler settings into the remote migration configuration that is sent to callers.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Workflow;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class SchedulerSettingsExtensions
    {
        /// <summary>
        /// A null settings object gives a default-constructed configuration instead of an
        /// exception. Otherwise five settings are copied, with Timeout taken from
        /// TimeoutExportProcess.
        /// </summary>
        public static RemoteMigrationConfiguration ConvertToRemoteMigrationConfiguration(
            this ISchedulerSettings schedulerSettings)
        {
            if (schedulerSettings == null)
            {
                return new RemoteMigrationConfiguration();
            }

            return new RemoteMigrationConfiguration
            {
                BlockSize = schedulerSettings.BlockSize,
                Timeout = schedulerSettings.TimeoutExportProcess,
                MigrateAnnotations = schedulerSettings.MigrateAnnotations,
                MigrateRevisions = schedulerSettings.MigrateRevisions,

                IgnoreErrors = schedulerSettings.IgnoreErrors
            };
        }
    }
}
