using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenInspectionsActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            parentWorkItem.As<WorkItemBase>().MainWorkItem
                .ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView");
        }
    }
}
