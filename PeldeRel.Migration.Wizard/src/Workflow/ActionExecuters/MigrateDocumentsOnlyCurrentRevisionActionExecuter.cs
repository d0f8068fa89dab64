/*
 * Marks every entry currently selected in the parent list dialog to migrate with its current
 * revision only, using MigrationAction.MigrateOnlyCurrentRevision.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer fot the MigrateDocumentsOnlyCurrentRevision action.
  /// </summary>
  public class MigrateDocumentsOnlyCurrentRevisionActionExecuter : ActionExecuterBase
  {
    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // Only the selected entries change; the action value is the only difference from the sibling
      // migrate executers.
      parentWorkItem
        .As<ListMicropartWorkItem>()
        .PerformActionOnSelectedEntries(MigrationAction.MigrateOnlyCurrentRevision);
    }
  }
}
