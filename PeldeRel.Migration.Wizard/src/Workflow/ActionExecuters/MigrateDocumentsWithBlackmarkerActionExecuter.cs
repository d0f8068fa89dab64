/*
 * Marks every entry currently selected in the parent list dialog to migrate with blackmarker, by
 * passing MigrationAction.MigrateWithBlackmarker to the shared selected-entries routine.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer fot the MigrateDocumentsWithBlackmarker action.
  /// </summary>
  public class MigrateDocumentsWithBlackmarkerActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // Only the selected entries change; the action value is the only difference from the sibling
      // executers.
      parentWorkItem
        .As<ListMicropartWorkItem>()
        .PerformActionOnSelectedEntries(MigrationAction.MigrateWithBlackmarker);
    }
  }
}
