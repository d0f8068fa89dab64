/*
 * Builds telemetry names from short prefixes and postfixes, grouped by area of the wizard.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class TelemetryKeys
    {
        public static class Actions
        {
            /// <summary>
            /// The value ends with a dot, ready to have further text joined after it.
            /// </summary>
            public const string OpenCollapsiblePanelDetailsInspectionFailedPostFix = "InspectionFailedControl.";
        }

        public static class ActivatePeldeRel
        {
            const string PrefixActivatePeldeRel = "ActivateDms.";

            public const string ActivateClicked = PrefixActivatePeldeRel + "ActivateClicked";
        }

        public static class Migration
        {
            /// <summary>
            /// Concatenating two const strings is itself a constant, so StartMigration is the fixed
            /// text Migration.Start and ContinuePlannedMigration is Migration.ContinuePlanned. The
            /// prefix has no access modifier, so it stays private to this class.
            /// </summary>
            const string PrefixMigration = "Migration.";

            public const string StartMigration = PrefixMigration + "Start";
            public const string StartPlannedMigration = PrefixMigration + "StartPlanned";

            public const string PauseMigration = PrefixMigration + "Pause";

            public const string ContinueMigration = PrefixMigration + "Continue";
            public const string ContinuePlannedMigration = PrefixMigration + "ContinuePlanned";
        }

        public static class OpenDocumentErrorList
        {
            /// <summary>
            /// Both postfixes begin and end with a dot, so they can sit between two other name
            /// parts.
            /// </summary>
            public const string PostfixDuringMigration = ".DuringMigration.";

            public const string PostfixAfterMigrationFinished = ".AfterMigrationFinished.";
        }
    }
}
