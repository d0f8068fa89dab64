/*
 * Replaces the migration area of the main work item with the changed documents view, named by its
 * full type name. The parent must not be null, and it is viewed as WorkItemBase to reach
 * MainWorkItem.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenChangedDocumentsViewActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            var baseWorkItem = parentWorkItem.As<WorkItemBase>();
            baseWorkItem.MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView");
        }
    }
}
