/*
 * Switches the wizard's main area to the changed-documents view, named by its smart part
 * identifier, through the parent's MainWorkItem.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Workflow.Extensions;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class OpenChangedDocumentsViewActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      // MainWorkItem is reached through the WorkItemBase view of the parent, not through the plain
      // WorkItem.
      var migrationWorkItem = parentWorkItem.As<WorkItemBase>();

      migrationWorkItem.MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView");
    }
  }
}
