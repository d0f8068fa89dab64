/*
 * Shows the requirements inspection view in the wizard's main smart part. It reaches that part
 * through the MainWorkItem of the caller, seen as WorkItemBase; parameter is ignored.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenRequirementsActionExecuter : ActionExecuterBase
    {
        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            var workItem = parentWorkItem.As<WorkItemBase>();
            // The view is chosen by this string alone, so nothing checks it against a type at
            // compile time.
            workItem.MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView");
        }
    }
}
