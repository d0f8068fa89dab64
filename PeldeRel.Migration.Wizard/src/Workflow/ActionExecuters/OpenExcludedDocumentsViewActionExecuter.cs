/*
 * Handles its action by switching the main view of the main work item to the excluded-documents
 * screen, named by its full type-name string. A null parentWorkItem fails in Guard first, and the
 * parameter is not read.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenExcludedDocumentsViewActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            parentWorkItem.As<WorkItemBase>()
                .MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView");
        }
    }
}
