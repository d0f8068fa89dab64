/*
 * Asks the communication work item to take the machine whose id arrives as the parameter out of
 * activation, passing false as the activation flag.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer fot the ExcludeMachineFromActivation action.
  /// </summary>
  public class ExcludeMachineFromActivationActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // The as-cast yields null for any parameter that is not a string, so a parameter of the
      // wrong type reaches ChangeActivateRequested as a null id and does not throw here.
      Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

      // Assign arp machine id to CommunicationWorkItem.ChangeActivateRequested parameter
      parentWorkItem.As<WorkItemBase>()
        .CommunicationWorkItem.ChangeActivateRequested(parameter as string, false);
    }
  }
}
