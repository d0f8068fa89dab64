/*
 * Asks the communication work item to rebuild the data quality report; the parameter is ignored.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class UpdateDataQualityReportActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

      var workItem = parentWorkItem.As<WorkItemBase>();
      workItem.CommunicationWorkItem.UpdateDataQualityReport();
    }
  }
}
