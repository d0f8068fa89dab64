/*
 * Opens the area names configuration in a new child work item of the caller.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer for the OpenAreaNamesConfiguration action.
  /// </summary>
  public class OpenAreaNamesConfigurationActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
      // Each call adds its own child work item to the caller's collection before showing it as a
      // dialog.
      parentWorkItem.WorkItems.AddNew<AreaNamesConfigurationWorkItem>().ShowDialog();
    }
  }
}
