/*
 * Shows the migration time configuration view in the wizard's main smart part through the caller's
 * MainWorkItem. parameter is ignored, and the guard rejects a null parentWorkItem.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenTimeConfigurationActionExecuter : ActionExecuterBase
    {
        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // The view is picked by a string key, so a misspelt key is not caught at compile time.
            parentWorkItem.As<WorkItemBase>().MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView");
        }
    }
}
