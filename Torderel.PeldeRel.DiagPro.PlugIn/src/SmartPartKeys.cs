/*
 * Keys identifying the mask configuration and global settings smart parts; the views and the code
 * that shows them must agree on these strings.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn
{
  public static class SmartPartKeys
  {
    public const string MaskConfigurationSmartPart = "Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration.MaskConfigurationSmartPart";
    public const string GlobalSettingsSmartPart    = "Torderel.PeldeRel.DiagPro.PlugIn.Presentation.GlobalSettings.GlobalSettingsSmartPart";
  }
}
