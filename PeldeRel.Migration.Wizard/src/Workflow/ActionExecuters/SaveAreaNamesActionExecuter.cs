/*
 * Saves the area names passed as the parameter through the parent's communication work item. Both
 * arguments must be non-null. The parameter is then cast with as to IList<AreaDms>, so a value of
 * any other type reaches UpdateAreaNames as null.
 */
using System.Collections.Generic;

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class SaveAreaNamesActionExecuter : ActionExecuterBase
    {
        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
            Guard.ArgumentNotNull(parameter, "parameter");

            parentWorkItem.As<WorkItemBase>().CommunicationWorkItem.UpdateAreaNames(parameter as IList<AreaDms>);
        }

        #endregion
    }
}
