/*
 * Marks every entry currently selected in the parent list dialog to migrate without retrieve, by
 * passing MigrationAction.MigrateWithoutRetrieve to the shared selected-entries routine.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer fot the MigrateDocumentsWithoutRetrieve action.
  /// </summary>
  public class MigrateDocumentsWithoutRetrieveActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // Only the selected entries change; the action value is the only difference from the sibling
      // executers.
      parentWorkItem
        .As<ListMicropartWorkItem>()
        .PerformActionOnSelectedEntries(MigrationAction.MigrateWithoutRetrieve);
    }
  }
}
