/*
 * Rebuilds the wizard's MigrationConfiguration from the configuration held by the remote service,
 * the opposite direction of MigrationConfigurationExtensions. Values from the nested
 * RemoteMigrationConfiguration are flattened onto the single wizard object: block size, timeout,
 * annotations, revisions and error handling. They sit next to the disk space factor and the
 * inspection switches taken from the outer object. All values are copied unchanged.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteMigrationConfigurationExtensions
  {
    public static MigrationConfiguration ConvertToMigrationConfiguration(this RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
    {
      // Guard rejects a null outer object, but the nested MigrationConfiguration is read without a
      // check. A null inner object therefore throws a NullReferenceException when BlockSize is
      // first read.
      Guard.ArgumentNotNull(remoteMigrationServiceConfiguration, nameof(remoteMigrationServiceConfiguration));

      // Each target property is set independently, so the order of these assignments has no effect
      // on the result.
      return new MigrationConfiguration
      {
        BlockSize = remoteMigrationServiceConfiguration.MigrationConfiguration.BlockSize,
        DiskSpaceFactorMedias = remoteMigrationServiceConfiguration.DiskSpaceFactorMedias,
        Timeout = remoteMigrationServiceConfiguration.MigrationConfiguration.Timeout,
        MigrateAnnotations = remoteMigrationServiceConfiguration.MigrationConfiguration.MigrateAnnotations,
        MigrateRevisions = remoteMigrationServiceConfiguration.MigrationConfiguration.MigrateRevisions,
        SkipMediaInspection = remoteMigrationServiceConfiguration.SkipMediaInspection,
        DeactivateInspectionAnwalt = remoteMigrationServiceConfiguration.DeactivateInspectionAnwalt,
        IgnoreErrors = remoteMigrationServiceConfiguration.MigrationConfiguration.IgnoreErrors,
        SkipAnalyseGroups = remoteMigrationServiceConfiguration.SkipAnalyseGroups,
        ActivateAutomaticDabaseSplit = remoteMigrationServiceConfiguration.ActivateAutomaticDabaseSplit,
        DeactivateMissingAclRightsInspection = remoteMigrationServiceConfiguration.DeactivateMissingAclRightsInspection,
        DeactivateMailRetrieveServiceInspection = remoteMigrationServiceConfiguration.DeactivateMailRetrieveServiceInspection,
        DeactivateDiskSpaceInspection = remoteMigrationServiceConfiguration.DeactivateDiskSpaceInspection,
        DeactivateHasDocumentsWithAktenInspection = remoteMigrationServiceConfiguration.DeactivateHasDocumentsWithAktenInspection,
        DeactivateAreasDmsClassicInspection = remoteMigrationServiceConfiguration.DeactivateAreasDmsClassicInspection,
        DeactivateAreasDmsClassicCountInspection = remoteMigrationServiceConfiguration.DeactivateAreasDmsClassicCountInspection,
        DeactivateCheckAclRightsInspection = remoteMigrationServiceConfiguration.DeactivateCheckAclRightsInspection,
        DeactivateDocuAclInspection = remoteMigrationServiceConfiguration.DeactivateDocuAclInspection
      };
    }
  }
}
