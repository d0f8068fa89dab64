/*
 * Shows the migration time configuration view in the wizard's main area through the MainWorkItem
 * of the parent viewed as a WorkItemBase. The parameter is ignored, and the guard rejects a null
 * parent before anything is shown.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenTimeConfigurationActionExecuter : ActionExecuterBase
    {
        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView");
        }

        #endregion
    }
}
