/*
 * Entry point keys that identify the mask configuration and global settings work items by string.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn
{
  public static class EntryPointKeys
  {
    public const string MaskConfigurationWorkItem = "Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration.MaskConfigurationWorkItem";
    public const string GlobalSettingsWorkItem    = "Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings.GlobalSettingsWorkItem";
  }
}
