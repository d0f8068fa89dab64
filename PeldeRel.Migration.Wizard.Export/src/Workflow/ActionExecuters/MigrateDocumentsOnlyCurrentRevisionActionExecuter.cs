/*
 * Applies MigrateOnlyCurrentRevision to the selected list entries; the parent must be a
 * ListMicropartWorkItem, or As throws MigrationWizardException.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
   public class MigrateDocumentsOnlyCurrentRevisionActionExecuter : ActionExecuterBase
   {
      public override void Execute(WorkItem parentWorkItem, object parameter)
      {
         parentWorkItem.As<ListMicropartWorkItem>().PerformActionOnSelectedEntries(MigrationAction.MigrateOnlyCurrentRevision);
      }
   }
}
