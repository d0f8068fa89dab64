/*
 * Builds the settings object sent to the remote migration service from the wizard's own
 * MigrationConfiguration by copying each value across. Block size, timeout, the annotation and
 * revision switches and IgnoreErrors go into a nested RemoteMigrationConfiguration. The disk space
 * factor, the activation check switch and the skip and deactivate inspection flags sit directly on
 * the outer object. ConvertToMigrationConfiguration in RemoteMigrationConfigurationExtensions
 * reads the same split back the other way, so a field moved between the two levels has to be moved
 * in both methods.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="MigrationConfiguration"/>.
    /// </summary>
    public static class MigrationConfigurationExtensions
    {
        /// <summary>
        /// Konvertiert die <paramref name="migrationConfiguration"/> in einen <see cref="RemoteMigrationServiceConfiguration"/>.
        /// </summary>
        /// <param name="migrationConfiguration"></param>
        /// <returns></returns>
        public static RemoteMigrationServiceConfiguration ConvertToRemoteMigrationConfiguration(
            this MigrationConfiguration migrationConfiguration)
        {
            // The caller must pass a configuration, since its properties are read directly. Each
            // value is copied as is, with no range check or default applied.
            var result = new RemoteMigrationServiceConfiguration()
            {
                MigrationConfiguration = new RemoteMigrationConfiguration()
                {
                    BlockSize = migrationConfiguration.BlockSize,
                    Timeout = migrationConfiguration.Timeout,
                    MigrateAnnotations = migrationConfiguration.MigrateAnnotations,
                    MigrateRevisions = migrationConfiguration.MigrateRevisions,
                    IgnoreErrors = migrationConfiguration.IgnoreErrors
                },
                DiskSpaceFactorMedias = migrationConfiguration.DiskSpaceFactorMedias,
                ActivateWithoutMissingDocumentsCheck = migrationConfiguration.ActivateWithoutMissingDocumentsCheck,
                SkipMediaInspection = migrationConfiguration.SkipMediaInspection,
                SkipAnalyseGroups = migrationConfiguration.SkipAnalyseGroups,
                DeactivateMissingAclRightsInspection = migrationConfiguration.DeactivateMissingAclRightsInspection,
                DeactivateMailRetrieveServiceInspection = migrationConfiguration.DeactivateMailRetrieveServiceInspection,
                DeactivateDiskSpaceInspection = migrationConfiguration.DeactivateDiskSpaceInspection,
                DeactivateHasDocumentsWithAktenInspection = migrationConfiguration.DeactivateHasDocumentsWithAktenInspection,
                DeactivateCheckAclRightsInspection = migrationConfiguration.DeactivateCheckAclRightsInspection,
                DeactivateDocuAclInspection = migrationConfiguration.DeactivateDocuAclInspection
            };

            return result;
        }
    }
}
