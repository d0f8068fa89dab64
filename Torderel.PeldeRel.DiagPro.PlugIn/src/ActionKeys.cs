/*
 * Action key strings for resetting and saving the form configuration and for saving global
 * settings; whatever triggers or handles these actions must use the identical string.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn
{
  public static class ActionKeys
  {
    public const string ResetFormConfiguration = "PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration";
    public const string SaveFormConfiguration = "PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration";
    public const string SaveGlobalSettings = "PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings";
  }
}
