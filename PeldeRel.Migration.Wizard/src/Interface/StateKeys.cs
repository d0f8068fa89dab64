/*
 * Groups string keys by the view they belong to, so each screen stores and reads its own reports,
 * content objects and configuration under names no other screen uses. Every value starts with the
 * same prefix, followed by the nested class name and the member name. This keeps equal member
 * names in different classes apart. The values are const, so they are compiled into referencing
 * assemblies, and changing one means rebuilding those assemblies.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class StateKeys
    {
        public static class AccessProtectionView
        {
            /// <summary>
            /// RequirementsReport appears again under AreaMappingView, AreaNamesConfigurationView,
            /// DataQualityView, HintsView and OverviewView, with a different string each time. A
            /// report stored under one view's key is therefore not found under another's.
            /// </summary>
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.AccessProtectionView.RequirementsReport";
        }
        public static class ActivatePeldeRelGroupView
        {
            /// <summary>
            /// Both activation views keep their own Configuration key, and the two strings differ
            /// only in the class segment.
            /// </summary>
            public const string Configuration = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration";
        }
        public static class ActivatePeldeRelView
        {
            public const string Configuration = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelView.Configuration";
        }
        public static class AreaMappingView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaMappingView.RequirementsReport";
        }
        public static class AreaNamesConfigurationView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport";
        }
        public static class CheckMigrationSummaryView
        {
            /// <summary>
            /// The member name here is CheckMigrationReport rather than the RequirementsReport or
            /// MigrationReport used elsewhere, so a search for the common names will miss it.
            /// </summary>
            public const string CheckMigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport";
        }
        public static class ConfigureMigrationView
        {
            /// <summary>
            /// MigrationReport likewise repeats under MigrationStateView, MigrationSummaryView,
            /// MigrationTimeConfigurationView and OverviewView, each as a separate key.
            /// </summary>
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ConfigureMigrationView.MigrationReport";
        }
        public static class DataQualityView
        {
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.DataQualityView.RequirementsReport";
        }
        public static class HintsView
        {
            /// <summary>
            /// HintsView holds both the content to show and a requirements report, and the two keys
            /// are independent entries.
            /// </summary>
            public const string HintsContent = "PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.HintsContent";
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.RequirementsReport";
        }
        public static class InspectionView
        {
            /// <summary>
            /// InspectionsContent has the same name as the type returned by
            /// ITextsManager.GetInspectionsContent. InspectionStates is a second, separate entry
            /// for the same view.
            /// </summary>
            public const string InspectionsContent = "PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionsContent";
            public const string InspectionStates = "PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionStates";
        }
        public static class ListMicropartView
        {
            public const string Configuration = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.Configuration";
            public const string DataEntries = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.DataEntries";
            /// <summary>
            /// Unlike the two keys above, this value has no ListMicropartView segment, so it does
            /// not follow the class-name pattern. Use the constant rather than composing the
            /// string.
            /// </summary>
            public const string SelectedAction = "PeldeRel.Migration.Wizard.Presentation.StateKeys.SelectedAction";
        }
        public static class MigrationDocumentsView
        {
            /// <summary>
            /// MigrationDocumentsView has no entry of that name in SmartPartKeys.
            /// </summary>
            public const string MigrationDocumentsConfiguration = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration";
            public const string DocumentErrorStatistics = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics";
        }
        public static class MigrationExpertConfigurationView
        {
            public const string MigrationConfiguration = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationExpertConfigurationView.MigrationConfiguration";
        }
        public static class MigrationStateView
        {
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationStateView.MigrationReport";
        }
        public static class MigrationSummaryView
        {
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationReport";
            public const string MigrationErrorsContent = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent";
        }
        public static class MigrationTimeConfigurationView
        {
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationTimeConfigurationView.MigrationReport";
        }
        public static class OptionalPostMigrationWorkView
        {
            public const string OptionalPostMigrationWorkContent = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent";
            /// <summary>
            /// PostMigrationReport exists here, under RequiredPostMigrationWorkView and under
            /// OverviewView, as three distinct keys.
            /// </summary>
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport";
        }
        public static class OverviewView
        {
            /// <summary>
            /// OverviewView carries one key per stage report plus Tile1ActiveSmartPart and
            /// DmsActivated, which makes it the class with the most keys.
            /// </summary>
            public const string Tile1ActiveSmartPart = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart";
            public const string RequirementsReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.RequirementsReport";
            public const string MigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.MigrationReport";
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.PostMigrationReport";
            public const string ActivationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.ActivationReport";
            public const string DmsActivated = "PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.DmsActivated";
        }
        public static class RequiredPostMigrationWorkView
        {
            public const string RequiredPostMigrationWorkContent = "PeldeRel.Migration.Wizard.Presentation.StateKeys.RequiredPostMigrationWorkView.RequiredPostMigrationWorkContent";
            public const string PostMigrationReport = "PeldeRel.Migration.Wizard.Presentation.StateKeys.RequiredPostMigrationWorkView.PostMigrationReport";
        }
        public static class HelpLinks
        {
            public const string TransferArpInfoDbDocument = "MigrationWizard.HelpLinks.TransferArpInfoDbDocument";
        }
        public static class ButtonKeys
        {
            public const string OpenActivateDms = Interface.ButtonKeys.OpenActivateDms;
        }
        public static class PostMigrationWorkView
        {
            public const string PostMigrationCategory = CategoryKeys.PostMigration;
        }
        public static class TabMicropartWorkItem
        {
            public const string OptionalPostMigrationWorkView = SmartPartKeys.OptionalPostMigrationWorkView;
            public const string ActivatePeldeRelView = SmartPartKeys.ActivatePeldeRelView;
        }
    }
}
