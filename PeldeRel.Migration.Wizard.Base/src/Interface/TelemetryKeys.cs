/*
 * Telemetry event names. Each is its group's prefix plus a name, so Export. plus StartReset gives
 * Export.StartReset.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class TelemetryKeys
  {

    public static class Actions
    {
      public const string PrefixActions = "Actions.";
      public const string OpenCollapsiblePanelDetails = "Actions.OpenCollapsiblePanelDetails.";
    }

    public static class Export
    {
      private const string PrefixExport = "Export.";
      public const string StartReset = "Export.StartReset";
      public const string EndReset = "Export.EndReset";
    }
  }
