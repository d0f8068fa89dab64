/*
 * Resource key for the text about restrictions on form configuration.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn
{
  public static class ResourceKeys
  {
    public const string FormConfigurationRestrictionInfo = "PeldeRel.Dokumentekorb.DiagPro.PlugIn.FormConfigurationRestrictionInfo";
}
}
