/*
 * Switches the wizard's main smart part to the optional post-migration work view, then raises the
 * "CloseDialog" action on the calling work item. The caller must be usable both as
 * ActivatePeldeRelWorkItem and as WorkItemBase.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenOptionalPostMigrationWorkActionExecuter : ActionExecuterBase
    {
        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            var activatePeldeRelWorkItem = parentWorkItem.As<ActivatePeldeRelWorkItem>();

            var workItem = parentWorkItem.As<WorkItemBase>();
            workItem.MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView");

            activatePeldeRelWorkItem.ExecuteAction("CloseDialog", null);
        }
    }
}
