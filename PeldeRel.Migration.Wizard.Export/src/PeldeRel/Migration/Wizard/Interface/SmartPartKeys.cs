/*
 * Identifies each wizard screen (smart part) by a string under
 * "PeldeRel.Migration.Wizard.Export.Presentation.". The keys are grouped by stage:
 * requirements, migration, post migration and activation, with two dialogs at the end. The values
 * look like type names but are plain literals, so renaming a view class does not change its key.
 * As const fields they are copied into calling assemblies at build time.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// SmartPart IDs
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class SmartPartKeys
    {
        public const string OverviewView = "PeldeRel.Migration.Wizard.Export.Presentation.OverviewView";

        // Requirements
        public const string RequirementsHintsView = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";
        /// <summary>
        /// The Requirements prefix here lives only in the member name. This value and the next
        /// carry no ".Requirements." segment, while HintsView and InspectionView do, so never
        /// derive a key from the member name.
        /// </summary>
        public const string RequirementsAreaNamesConfigurationView = "PeldeRel.Migration.Wizard.Export.Presentation.RequirementsAreaNamesConfigurationView";
        public const string RequirementsAreaMappingView = "PeldeRel.Migration.Wizard.Export.Presentation.RequirementsAreaMappingView";
        public const string RequirementsInspectionView = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView";
        // Einzelprüfungen
        public const string RequirementsAccessProtectionView = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView";
        public const string RequirementsDataQualityView = "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsDataQualityView";

        // Migration
        public const string ConfigureMigrationView = "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView";
        /// <summary>
        /// This value differs from WorkspaceKeys.ListMicropart.Default, so a smart part key and a
        /// workspace key are never interchangeable.
        /// </summary>
        public const string ListMicropartView = "PeldeRel.Migration.Wizard.Export.Presentation.ListMicropartView";
        public const string MigrationStateView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView";
        public const string MigrationTimeConfigurationView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView";
        public const string MigrationSummaryView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView";
        public const string MigrationExcludedDocumentsView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView";
        public const string MigrationChangedDocumentsView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView";
        // Additional Migration Tasks
        public const string MigrationExpertConfigurationView = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfigurationView";

        // Post Migration
        public const string OptionalPostMigrationWorkView = "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView";

        // Activate Torderel DMS
        public const string ActivatePeldeRelView = "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView";
        public const string ActivatePeldeRelGroupView = "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroupView";

        /// <summary>
        /// The two dialog keys follow the flat pattern, with no stage segment.
        /// </summary>
        public const string DecisionDialogView = "PeldeRel.Migration.Wizard.Export.Presentation.DecisionDialogView";
        public const string CheckMigrationSummaryView = "PeldeRel.Migration.Wizard.Export.Presentation.CheckMigrationSummaryView";
    }
}
