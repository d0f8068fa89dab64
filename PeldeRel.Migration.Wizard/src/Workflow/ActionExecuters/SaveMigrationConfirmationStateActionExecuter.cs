/*
 * Passes the parameter to the migration report work item as its confirmation state; a null
 * parameter or one of another type arrives as null.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class SaveMigrationConfirmationStateActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      parentWorkItem.As<WorkItemBase>().MigrationReportWorkItem.SaveConfirmation(parameter as ConfirmationState);
    }
  }
}
