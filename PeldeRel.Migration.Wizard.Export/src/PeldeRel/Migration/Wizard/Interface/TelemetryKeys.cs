/*
 * Supplies fixed telemetry event names as string constants, grouped by the wizard screen that
 * raises them. Because they are const, each value is copied into every calling assembly at build
 * time, so a changed key only reaches callers once they are rebuilt.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Keys for telemetry tracing
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class TelemetryKeys
    {
        /// <summary>
        /// Keys for telemetry used in StartMigration
        /// </summary>
        public static class Export
        {
            /// <summary>
            /// Private, and joined at compile time into each public key below: for example
            /// "Export." + "Start" gives "Export.Start".
            /// </summary>
            private const string PrefixExport = "Export.";
            public const string StartExport = PrefixExport + "Start";
            public const string StartPlannedExport = PrefixExport + "StartPlanned";
            public const string PauseExport = PrefixExport + "Pause";
            public const string ContinueExport = PrefixExport + "Continue";
            public const string ContinuePlannedExport = PrefixExport + "ContinuePlanned";
        }

        /// <summary>
        /// Keys for telemetry used in ActivatePeldeRelView
        /// </summary>
        public static class ActivatePeldeRel
        {
            /// <summary>
            /// The prefix reads "ActivateDms." rather than the class name, so ActivateClicked
            /// resolves to "ActivateDms.ActivateClicked".
            /// </summary>
            private const string PrefixActivatePeldeRel = "ActivateDms.";
            public const string ActivateClicked = PrefixActivatePeldeRel + "ActivateClicked";
        }

        /// <summary>
        /// Keys for telemetry used in DocumentErrorList
        /// </summary>
        public static class OpenDocumentErrorList
        {
            /// <summary>
            /// Both postfixes start and end with a dot, so text joined before and after them stays
            /// dot-separated.
            /// </summary>
            public const string PostfixDuringMigration = ".DuringMigration.";
            public const string PostfixAfterMigrationFinished = ".AfterMigrationFinished.";
        }

        /// <summary>
        /// Keys for telemetry used in InspectionView
        /// </summary>
        public static class Actions
        {
            public const string OpenCollapsiblePanelDetailsInspectionFailedPostFix = "InspectionFailedControl.";
        }
    }
}
