/*
 * Builds the service-side configuration object from the wizard's migration settings, copying each
 * value field by field with no validation or defaults. The five core migration values go into a
 * nested RemoteMigrationConfiguration: block size, timeout, annotations, revisions and error
 * handling. The disk space factor and the inspection switches sit directly on the outer object.
 * The opposite direction, service to wizard, is handled in RemoteMigrationConfigurationExtensions.
 */
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class MigrationConfigurationExtensions
  {
    /// <summary>
    /// No guard comes before the property reads, so a null configuration surfaces as a
    /// NullReferenceException on the first read.
    /// </summary>
    public static RemoteMigrationServiceConfiguration ConvertToRemoteMigrationConfiguration(this MigrationConfiguration migrationConfiguration)
    {
      // Every property is assigned from the same-named source property, and values pass through
      // unchanged, so ranges such as block size or timeout are whatever the caller set.
      return new RemoteMigrationServiceConfiguration
      {
        MigrationConfiguration = new RemoteMigrationConfiguration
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
        DeactivateInspectionAnwalt = migrationConfiguration.DeactivateInspectionAnwalt,
        ActivateAutomaticDabaseSplit = migrationConfiguration.ActivateAutomaticDabaseSplit,
        DeactivateMissingAclRightsInspection = migrationConfiguration.DeactivateMissingAclRightsInspection,
        DeactivateMailRetrieveServiceInspection = migrationConfiguration.DeactivateMailRetrieveServiceInspection,
        DeactivateDiskSpaceInspection = migrationConfiguration.DeactivateDiskSpaceInspection,
        DeactivateHasDocumentsWithAktenInspection = migrationConfiguration.DeactivateHasDocumentsWithAktenInspection,
        DeactivateAreasDmsClassicInspection = migrationConfiguration.DeactivateAreasDmsClassicInspection,
        DeactivateAreasDmsClassicCountInspection = migrationConfiguration.DeactivateAreasDmsClassicCountInspection,
        DeactivateCheckAclRightsInspection = migrationConfiguration.DeactivateCheckAclRightsInspection,
        DeactivateDocuAclInspection = migrationConfiguration.DeactivateDocuAclInspection
      };
    }
  }
}
