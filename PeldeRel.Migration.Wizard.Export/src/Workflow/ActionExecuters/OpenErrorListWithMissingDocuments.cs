/*
 * Switches the main window's content to the migration-state view, named by its full type name,
 * through the main work item of the parent cast to WorkItemBase.
 */
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.WorkItemModel;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenErrorListWithMissingDocuments : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView");
        }
    }
}
