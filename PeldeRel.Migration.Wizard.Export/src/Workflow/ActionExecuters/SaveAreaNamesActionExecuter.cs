/*
 * Saves area names by passing the parameter, as IList<AreaDms>, to UpdateAreaNames on the caller's
 * CommunicationWorkItem.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class SaveAreaNamesActionExecuter : ActionExecuterBase
    {
        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            // parameter is expected to be the IList<AreaDms> of area names. A null parameter is
            // rejected here before any update is made.
            Guard.ArgumentNotNull(parameter, nameof(parameter));

            parentWorkItem.As<WorkItemBase>().CommunicationWorkItem.UpdateAreaNames(parameter as IList<AreaDms>);
        }
    }
}
