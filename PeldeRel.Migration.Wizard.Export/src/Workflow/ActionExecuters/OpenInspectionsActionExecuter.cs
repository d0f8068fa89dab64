/*
 * Switches the main window to the inspection view. It uses the main work item's requirements area
 * instead of the migration area used for the migration-state and excluded-documents views.
 */
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.WorkItemModel;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenInspectionsActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            var parent = parentWorkItem.As<WorkItemBase>();
            parent.MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView");
        }
    }
}
