/*
 * Opens the area names configuration as a modal dialog. A new AreaNamesConfigurationWorkItem is
 * added as a child of the given work item, which must not be null, and is then shown.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenAreaNamesConfigurationActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            var areaMappingConfigurationWorkItem = parentWorkItem.WorkItems.AddNew<AreaNamesConfigurationWorkItem>();
            areaMappingConfigurationWorkItem.ShowDialog();
        }

    }
}
