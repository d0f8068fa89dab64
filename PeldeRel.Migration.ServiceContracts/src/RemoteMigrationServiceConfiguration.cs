/*
 * Collects the service-wide settings. It embeds the run settings, gives a disk-space factor for
 * media, and provides switches that skip or deactivate individual inspections and checks, plus one
 * that turns on automatic database splitting.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteMigrationServiceConfiguration
    {
        /// <summary>
        /// This property is not created lazily, so it stays null until it is assigned.
        /// </summary>
        public RemoteMigrationConfiguration MigrationConfiguration { get; set; }

        public double DiskSpaceFactorMedias { get; set; }

        public bool ActivateWithoutMissingDocumentsCheck { get; set; }

        public bool SkipMediaInspection { get; set; }

        public bool SkipAnalyseGroups { get; set; }

        public bool DeactivateInspectionAnwalt { get; set; }

        public bool ActivateAutomaticDabaseSplit { get; set; }

        public bool DeactivateMissingAclRightsInspection { get; set; }

        public bool DeactivateMailRetrieveServiceInspection { get; set; }

        public bool DeactivateDiskSpaceInspection { get; set; }

        public bool DeactivateHasDocumentsWithAktenInspection { get; set; }

        public bool DeactivateAreasDmsClassicInspection { get; set; }

        public bool DeactivateAreasDmsClassicCountInspection { get; set; }

        public bool DeactivateCheckAclRightsInspection { get; set; }

        public bool DeactivateDocuAclInspection { get; set; }
    }
}
