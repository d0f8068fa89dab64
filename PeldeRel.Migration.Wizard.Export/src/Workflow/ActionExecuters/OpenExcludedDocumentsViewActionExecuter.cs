/*
 * Shows the excluded-documents view in the main window's migration area, reached through the main
 * work item of the parent cast to WorkItemBase.
 */
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.WorkItemModel;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenExcludedDocumentsViewActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            // Stops a null parent before the cast and the main work item lookup run.
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView");
        }
    }
}
