/*
 * Holds the migration settings: block size, a disk space factor for media, a timeout, flags for
 * migrating annotations and revisions, switches that skip steps or ignore errors, and one
 * Deactivate flag per inspection. All values start at zero or false, so in a new instance every
 * Skip and Deactivate flag is off.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationConfiguration
    {
        /// <summary>
        /// The block size starts at 0, so callers must set a size before it is used.
        /// </summary>
        public int BlockSize { get; set; }

        public double DiskSpaceFactorMedias { get; set; }

        public int Timeout { get; set; }


        public bool MigrateAnnotations { get; set; }

        public bool MigrateRevisions { get; set; }

        public bool ActivateWithoutMissingDocumentsCheck { get; set; }

        public bool SkipMediaInspection { get; set; }

        public bool DeactivateInspectionAnwalt { get; set; }

        public bool IgnoreErrors { get; set; }

        public bool SkipAnalyseGroups { get; set; }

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
