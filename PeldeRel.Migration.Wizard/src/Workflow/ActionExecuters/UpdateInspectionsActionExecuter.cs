/*
 * Reruns the requirement checks through the communication work item. The data-path upgrade also
 * calls it after a successful run.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class UpdateInspectionsActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

      var workItem = parentWorkItem.As<WorkItemBase>();
      workItem.CommunicationWorkItem.CheckRequirements();
    }
  }
}
