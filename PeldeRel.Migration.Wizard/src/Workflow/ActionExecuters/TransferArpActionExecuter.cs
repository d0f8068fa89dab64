/*
 * Asks the communication work item to transfer Arp; the parameter is ignored.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class TransferArpActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      var workItem = parentWorkItem.As<WorkItemBase>();
      workItem.CommunicationWorkItem.TransferArp();
    }
  }
}
