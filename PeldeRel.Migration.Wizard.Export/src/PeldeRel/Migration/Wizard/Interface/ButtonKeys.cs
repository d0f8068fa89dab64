/*
 * Button identifiers for the wizard's export screens, covering page navigation, starting, pausing
 * and continuing migration, time configuration, post-migration, DMS activation, closing and reset.
 * Every value is the common prefix PeldeRel.Migration.Wizard.Export.Presentation.Buttons
 * followed by a dot and the constant name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class ButtonKeys
  {
    public const string BackToOverview = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.BackToOverview";
    public const string PreviousPage = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PreviousPage";
    public const string NextPage = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.NextPage";
    public const string OpenMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenMigration";
    public const string StartMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartMigration";
    /// <summary>
    /// Start, pause and continue each have a planned variant with its own key, so plain and planned
    /// buttons are told apart by value.
    /// </summary>
    public const string StartPlannedMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartPlannedMigration";
    public const string PausePlannedMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PausePlannedMigration";
    public const string PauseMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PauseMigration";
    /// <summary>
    /// PauseMigrationRequested is a key separate from PauseMigration, distinct by value like every
    /// other button key.
    /// </summary>
    public const string PauseMigrationRequested = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PauseMigrationRequested";
    public const string ContinueMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinueMigration";
    public const string ContinuePlannedMigration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinuePlannedMigration";
    public const string ChangeTimeConfiguration = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ChangeTimeConfiguration";
    /// <summary>
    /// DiscardTimeConfigurationChanges is its own key beside ChangeTimeConfiguration.
    /// </summary>
    public const string DiscardTimeConfigurationChanges = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.DiscardTimeConfigurationChanges";
    public const string CloseApplication = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.CloseApplication";
    public const string OpenPostMigrationWork = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenPostMigrationWork";
    public const string OpenActivateDms = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenActivateDms";
    public const string ResetExport = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ResetExport";
  }
}
