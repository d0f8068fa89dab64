/*
 * Reads the service's configuration back into the wizard's MigrationConfiguration, the reverse
 * direction of ConvertToRemoteMigrationConfiguration. Block size, timeout, MigrateAnnotations,
 * MigrateRevisions and IgnoreErrors come from the nested MigrationConfiguration object, and all
 * other values come from the outer service configuration. The input is checked with
 * Guard.ArgumentNotNull before any property is read.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteMigrationServiceConfiguration"/>.
    /// </summary>
    public static class RemoteMigrationConfigurationExtensions
    {
        /// <summary>
        /// Konvertiert die migrationConfiguration in einen <see cref="MigrationConfiguration"/>.
        /// </summary>
        /// <param name="remoteMigrationServiceConfiguration"></param>
        /// <returns></returns>
        public static MigrationConfiguration ConvertToMigrationConfiguration(this RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
        {
            Guard.ArgumentNotNull(remoteMigrationServiceConfiguration, nameof(remoteMigrationServiceConfiguration));

            // The nested MigrationConfiguration must be set, because five values are read from it.
            // Every value is copied as is, so for example a BlockSize of 0 from the service
            // arrives as 0 in the wizard, and a flag left false on the service side stays false
            // here.
            var result = new MigrationConfiguration()
            {
                BlockSize = remoteMigrationServiceConfiguration.MigrationConfiguration.BlockSize,
                DiskSpaceFactorMedias = remoteMigrationServiceConfiguration.DiskSpaceFactorMedias,
                Timeout = remoteMigrationServiceConfiguration.MigrationConfiguration.Timeout,
                MigrateAnnotations = remoteMigrationServiceConfiguration.MigrationConfiguration.MigrateAnnotations,
                MigrateRevisions = remoteMigrationServiceConfiguration.MigrationConfiguration.MigrateRevisions,
                SkipMediaInspection = remoteMigrationServiceConfiguration.SkipMediaInspection,
                IgnoreErrors = remoteMigrationServiceConfiguration.MigrationConfiguration.IgnoreErrors,
                SkipAnalyseGroups = remoteMigrationServiceConfiguration.SkipAnalyseGroups,
                DeactivateMissingAclRightsInspection = remoteMigrationServiceConfiguration.DeactivateMissingAclRightsInspection,
                DeactivateMailRetrieveServiceInspection = remoteMigrationServiceConfiguration.DeactivateMailRetrieveServiceInspection,
                DeactivateDiskSpaceInspection = remoteMigrationServiceConfiguration.DeactivateDiskSpaceInspection,
                DeactivateHasDocumentsWithAktenInspection = remoteMigrationServiceConfiguration.DeactivateHasDocumentsWithAktenInspection,
                DeactivateCheckAclRightsInspection = remoteMigrationServiceConfiguration.DeactivateCheckAclRightsInspection,
                DeactivateDocuAclInspection = remoteMigrationServiceConfiguration.DeactivateDocuAclInspection
            };

            return result;
        }
    }
}
