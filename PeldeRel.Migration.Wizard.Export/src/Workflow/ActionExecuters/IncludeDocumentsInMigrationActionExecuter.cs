/*
 * Marks the selected list entries as Migrate; the parent must be a ListMicropartWorkItem,
 * otherwise As throws MigrationWizardException.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
   public class IncludeDocumentsInMigrationActionExecuter : ActionExecuterBase
   {
      public override void Execute(WorkItem parentWorkItem, object parameter)
      {
         parentWorkItem.As<ListMicropartWorkItem>().PerformActionOnSelectedEntries(MigrationAction.Migrate);
      }
   }
}
