/*
 * Switches the wizard's main area to the optional follow-up work view and then closes the dialog
 * this action came from. The parent is viewed both as an ActivatePeldeRelWorkItem, which
 * receives the "CloseDialog" action, and as a WorkItemBase, whose MainWorkItem shows the view. The
 * view is shown first, and the dialog is closed afterwards.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenOptionalPostMigrationWorkActionExecuter : ActionExecuterBase
    {
        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            var activatePeldeRelWorkItem = parentWorkItem.As<ActivatePeldeRelWorkItem>();
            parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView");
            activatePeldeRelWorkItem.ExecuteAction("CloseDialog", null);
        }

        #endregion
    }
}
