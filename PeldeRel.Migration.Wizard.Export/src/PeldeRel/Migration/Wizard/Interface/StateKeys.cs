/*
 * Names the slots where each wizard view keeps its state, with one nested class per view, as
 * strings under "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.". Each value is that
 * prefix plus the view name plus the item name. So two views that both keep a report, such as
 * AreaMappingView and DataQualityView, still get different keys and never overwrite each other.
 * Several views store a RequirementsReport, MigrationReport or PostMigrationReport, but each under
 * its own key, not in one shared slot. The constants are compiled into callers, so a changed value
 * needs callers rebuilt.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// StateKeys used in Presentation Layer
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class StateKeys
    {
        /// <summary>
        /// StateKeys of the OverviewView smart part used in Presentation Layer
        /// </summary>
        public static class OverviewView
        {
            /// <summary>
            /// OverviewView keeps a report for every stage plus Tile1ActiveSmartPart and
            /// DmsActivated, all under the ".OverviewView." segment.
            /// </summary>
            public const string Tile1ActiveSmartPart = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart";
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.RequirementsReport";
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.MigrationReport";
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.PostMigrationReport";
            public const string ActivationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.ActivationReport";
            public const string DmsActivated = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.DmsActivated";
        }

        /// <summary>
        /// WorkItemKeys of the HintsView and HintsListMicropart smart part used in Presentation Layer
        /// </summary>
        public static class HintsView
        {
            public const string HintsContent = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.HintsView.HintsContent";
            /// <summary>
            /// Resolves to the prefix plus ".HintsView.RequirementsReport". It is distinct from the
            /// RequirementsReport keys of AreaMappingView, AreaNamesConfigurationView,
            /// AccessProtectionView, DataQualityView and OverviewView.
            /// </summary>
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.HintsView.RequirementsReport";
        }

        /// <summary>
        /// Holds only a report key. Its value repeats the class name as its path segment, as every
        /// nested class here does, except for one key in ListMicropartView.
        /// </summary>
        public static class AreaMappingView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AreaMappingView.RequirementsReport";
        }

        public static class AreaNamesConfigurationView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport";
        }

        /// <summary>
        /// WorkItemKeys of the InspectionView smart part used in Presentation Layer
        /// </summary>
        public static class InspectionView
        {
            public const string InspectionsContent = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionsContent";
            public const string InspectionStates = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionStates";
        }

        public static class AccessProtectionView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AccessProtectionView.RequirementsReport";
        }

        public static class DataQualityView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.DataQualityView.RequirementsReport";
        }

        public static class ConfigureMigrationView
        {
            /// <summary>
            /// This is one of five MigrationReport keys in this class, together with OverviewView,
            /// MigrationStateView, MigrationTimeConfigurationView and MigrationSummaryView, and
            /// each resolves to a different string.
            /// </summary>
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ConfigureMigrationView.MigrationReport";
        }

        /// <summary>
        /// StateKeys of the MigrationDocumentsView smart part used in Presentation Layer
        /// </summary>
        public static class MigrationDocumentsView
        {
            public const string MigrationDocumentsConfiguration = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration";
            public const string DocumentErrorStatistics = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics";
        }

        public static class ListMicropartView
        {
            /// <summary>
            /// Configuration and DataEntries follow the ".ListMicropartView." pattern.
            /// Configuration is also an item name in the two activation views, but each value stays
            /// unique through its view segment.
            /// </summary>
            public const string Configuration = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ListMicropartView.Configuration";
            public const string DataEntries = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ListMicropartView.DataEntries";
            /// <summary>
            /// Unlike its siblings, this value has no ListMicropartView segment and resolves to
            /// "...StateKeys.SelectedAction". Refer to it through this constant rather than
            /// rebuilding the string from the class path.
            /// </summary>
            public const string SelectedAction = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.SelectedAction";
        }

        public static class MigrationStateView
        {
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationStateView.MigrationReport";
        }

        public static class MigrationTimeConfigurationView
        {
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport";
        }

        public static class MigrationSummaryView
        {
            /// <summary>
            /// Both keys share the ".MigrationSummaryView." segment, while the report keys of
            /// MigrationStateView and MigrationTimeConfigurationView sit under their own segments.
            /// </summary>
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationReport";
            public const string MigrationErrorsContent = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent";
        }

        public static class MigrationExpertConfigurationView
        {
            public const string MigrationConfiguration = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.MigrationExpertConfigurationView.MigrationConfiguration";
        }

        public static class RequiredPostMigrationWorkView
        {
            /// <summary>
            /// The required and optional post-migration views each keep their content and a
            /// PostMigrationReport under their own view segment, so the two reports stay apart.
            /// </summary>
            public const string RequiredPostMigrationWorkContent = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.RequiredPostMigrationWorkView.RequiredPostMigrationWorkContent";
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.RequiredPostMigrationWorkView.PostMigrationReport";
        }

        public static class OptionalPostMigrationWorkView
        {
            public const string OptionalPostMigrationWorkContent = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent";
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport";
        }

        public static class ActivatePeldeRelView
        {
            /// <summary>
            /// Both activation views use the item name Configuration. The two values differ only in
            /// the view segment, ActivatePeldeRelView versus ActivatePeldeRelGroupView.
            /// </summary>
            public const string Configuration = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelView.Configuration";
        }

        public static class ActivatePeldeRelGroupView
        {
            public const string Configuration = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration";
        }

        public static class CheckMigrationSummaryView
        {
            public const string CheckMigrationReport = "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport";
        }
    }
}
