/*
 * One event key whose value is a dotted name ending in its field name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class EventKeys
    {
        public const string ShowOverviewSmartPartInMainSmartPart = "PeldeRel.Migration.Wizard.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart";
    }
}
