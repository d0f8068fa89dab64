/*
 * Creates a child activation work item and shows it as a dialog for the activation state given as
 * the parameter.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class ShowMachineActivationGroupActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(parameter, "parameter");

      var activatePeldeRelClassicWorkItem = parentWorkItem.WorkItems.AddNew<ActivatePeldeRelGroupWorkItem>();
      // The explicit cast throws InvalidCastException unless the parameter is an ActivationState.
      activatePeldeRelClassicWorkItem.ShowDialog((ActivationState) parameter);
    }
  }
}
