/*
 * Migration run states; None is zero, so an unset field of this type reads None.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public enum MigrationState
  {
    None,
    Ready,
    RequirementsCheck,
    StartPlanned,
    Starting,
    Running,
    PauseRequested,
    Paused,
    PausedPlanned,
    Interrupted,
    Error,
    RequirementsError,
    Finished,
    // Names of another version of the wizard for the unset state.
    Undefined = None,
    NotStarted = None
  }
}
