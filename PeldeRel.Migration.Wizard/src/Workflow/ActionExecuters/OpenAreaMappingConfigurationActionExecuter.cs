/*
 * Opens the area mapping requirements view inside the wizard's main window, not as a separate
 * dialog.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer for the OpenAreaMappingConfiguration action.
  /// </summary>
  public class OpenAreaMappingConfigurationActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

      // The view is named by its full type name in a string, so renaming or moving that view
      // breaks this call without any compile error.
      parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView");
    }
  }
}
