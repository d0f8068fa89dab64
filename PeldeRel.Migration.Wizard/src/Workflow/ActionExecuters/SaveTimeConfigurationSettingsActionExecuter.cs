/*
 * Turns the scheduler on or off through the communication work item, using the boolean given as
 * the parameter.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class SaveTimeConfigurationSettingsActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(parameter, "parameter");

      var workItem = parentWorkItem.As<WorkItemBase>();
      // Unboxing cast: a parameter that is not a bool throws InvalidCastException.
      workItem.CommunicationWorkItem.SetSchedulerState((bool)parameter);
    }
  }
}
