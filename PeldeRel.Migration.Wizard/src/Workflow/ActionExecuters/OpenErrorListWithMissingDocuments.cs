/*
 * Handles its action by switching the main view of the main work item to the migration-state
 * screen, which is named by its full type-name string. The parameter is not read.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenErrorListWithMissingDocuments : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            parentWorkItem.As<WorkItemBase>()
                .MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationStateView");
        }
    }
}
