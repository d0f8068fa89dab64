/*
 * Event key whose value is the MainWorkItem member path in Workflow.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class EventKeys
  {
    public const string ShowOverviewSmartPartInMainSmartPart = "PeldeRel.Migration.Wizard.Export.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart";
  }
}
