/*
 * State keys; MaskConfigurationState ties the controller's presentation property to its
 * state-changed handler.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn
{
  public static class StateKeys
  {
    public const string MaskConfigurationState = "Torderel.PeldeRel.DiagPro.PlugIn.Workflow.MaskConfigurationState";
    public const string GlobalSettingsState    = "Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettingsState";
  }
}
