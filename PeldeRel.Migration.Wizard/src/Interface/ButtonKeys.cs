/*
 * Defines the wizard's button identifiers as string constants. Unlike the other key classes, every
 * value is the field name prefixed with PeldeRel.Migration.Wizard.Presentation.Buttons., which
 * gives each value a dotted, namespace-like form. For example, NextPage becomes
 * PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage. As const strings, they are copied
 * into each referencing assembly at compile time, so a changed value reaches that assembly only
 * after it is rebuilt.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Each value spells out the shared prefix by hand; it is not computed, so a new key must write
    /// the prefix in full to match the others. StartMigration, PauseMigration and ContinueMigration
    /// each have a separate Planned counterpart with its own value. PauseMigrationRequested has
    /// none and, per its summary, names the state after the pause button was clicked.
    /// </summary>
    public static class ButtonKeys
    {
        /// <summary>
        /// Button to select the overview in the main widget
        /// </summary>
        public const string BackToOverview = "PeldeRel.Migration.Wizard.Presentation.Buttons.BackToOverview";

        /// <summary>
        /// Button to select the previous page in the main widget
        /// </summary>
        public const string PreviousPage = "PeldeRel.Migration.Wizard.Presentation.Buttons.PreviousPage";

        /// <summary>
        /// Button to select the next page in the main widget
        /// </summary>
        public const string NextPage = "PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage";

        /// <summary>
        /// Button to select the migration page in the main widget
        /// </summary>
        public const string OpenMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenMigration";

        /// <summary>
        /// Button to start the migration
        /// </summary>
        public const string StartMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.StartMigration";

        /// <summary>
        /// Button to start the planned migration
        /// </summary>
        public const string StartPlannedMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.StartPlannedMigration";

        /// <summary>
        /// Button to pause the scheduled migration
        /// </summary>
        public const string PausePlannedMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.PausePlannedMigration";

        /// <summary>
        /// Button to request the pausing of a running migration.
        /// </summary>
        public const string PauseMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.PauseMigration";

        /// <summary>
        /// Final state after clicking the <see cref="PauseMigration"/> button.
        /// </summary>
        public const string PauseMigrationRequested = "PeldeRel.Migration.Wizard.Presentation.Buttons.PauseMigrationRequested";

        /// <summary>
        /// Button to continue a paused migration
        /// </summary>
        public const string ContinueMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinueMigration";

        /// <summary>
        /// Button to continue the scheduled migration after it has been paused
        /// </summary>
        public const string ContinuePlannedMigration = "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinuePlannedMigration";

        /// <summary>
        /// Button to change the time configuration after the migration has stopped
        /// </summary>
        public const string ChangeTimeConfiguration = "PeldeRel.Migration.Wizard.Presentation.Buttons.ChangeTimeConfiguration";

        /// <summary>
        /// Button to discard changes in the time configuration
        /// </summary>
        public const string DiscardTimeConfigurationChanges = "PeldeRel.Migration.Wizard.Presentation.Buttons.DiscardTimeConfigurationChanges";

        /// <summary>
        /// Button to close the wizard. Only for the use in dialogs
        /// </summary>
        public const string CloseApplication = "PeldeRel.Migration.Wizard.Presentation.Buttons.CloseApplication";

        /// <summary>
        /// Button to open the post migration work page
        /// </summary>
        public const string OpenPostMigrationWork = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenPostMigrationWork";

        /// <summary>
        /// Button to open the activate dms page
        /// </summary>
        public const string OpenActivateDms = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenActivateDms";

        public const string OpenBrv = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenBrv";

        public const string OpenGroupOverviewDmsClassic = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenGroupOverviewDmsClassic";

        public const string CloseDialog = "PeldeRel.Migration.Wizard.Presentation.Buttons.CloseDialog";
    }
}
