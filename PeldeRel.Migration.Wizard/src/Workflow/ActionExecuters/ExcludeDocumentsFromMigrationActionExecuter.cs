/*
 * Marks every entry currently selected in the parent list dialog as excluded from migration, by
 * passing MigrationAction.ExcludeFromMigration to the shared selected-entries routine.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer fot the ExcludeDocumentsFromMigration action.
  /// </summary>
  public class ExcludeDocumentsFromMigrationActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // Only the selected entries change; the action value is the only difference from the sibling
      // migrate executers.
      parentWorkItem
        .As<ListMicropartWorkItem>()
        .PerformActionOnSelectedEntries(MigrationAction.ExcludeFromMigration);
    }
  }
}
