/*
 * Names every wizard view by a string constant, one per screen from the overview through
 * requirements, migration, post-migration work and activation, plus a decision dialog and a check
 * summary. The values are plain const strings, so C# copies them into every assembly that
 * references them at compile time. Changing a value therefore means rebuilding those assemblies,
 * or their lookups will no longer match.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class SmartPartKeys
    {
        public const string OverviewView = "PeldeRel.Migration.Wizard.Presentation.OverviewView";
        /// <summary>
        /// The value splits the name differently from the member, with a separate Requirements
        /// segment. A key therefore cannot be rebuilt from a member name and has to be taken from
        /// the constant.
        /// </summary>
        public const string RequirementsHintsView = "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView";
        public const string RequirementsAreaMappingView = "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView";
        public const string RequirementsAreaNamesConfigurationView = "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaNamesConfigurationView";
        public const string RequirementsInspectionView = "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView";
        public const string RequirementsAccessProtectionView = "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView";
        public const string RequirementsDataQualityView = "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView";
        public const string ConfigureMigrationView = "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView";
        public const string ListMicropartView = "PeldeRel.Migration.Wizard.Presentation.ListMicropartView";
        public const string MigrationStateView = "PeldeRel.Migration.Wizard.Presentation.MigrationStateView";
        public const string MigrationTimeConfigurationView = "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView";
        public const string MigrationSummaryView = "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView";
        public const string MigrationExcludedDocumentsView = "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView";
        public const string MigrationChangedDocumentsView = "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView";
        public const string MigrationExpertConfigurationView = "PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfigurationView";
        public const string OptionalPostMigrationWorkView = "PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView";
        public const string ActivatePeldeRelView = "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView";
        public const string ActivatePeldeRelGroupView = "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroupView";
        /// <summary>
        /// Every value in the class is distinct, and an added key must keep it that way so that no
        /// two views share one name.
        /// </summary>
        public const string DecisionDialogView = "PeldeRel.Migration.Wizard.Presentation.DecisionDialogView";
        public const string CheckMigrationSummaryView = "PeldeRel.Migration.Wizard.Presentation.CheckMigrationSummaryView";
    }
}
