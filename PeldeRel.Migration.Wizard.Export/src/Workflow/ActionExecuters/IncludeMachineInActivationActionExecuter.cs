/*
 * Sets the activation request to true through the parent's communication work item for the entry
 * named by the string parameter.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
   public class IncludeMachineInActivationActionExecuter : ActionExecuterBase
   {
      public override void Execute(WorkItem parentWorkItem, object parameter)
      {
         Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
         // A non-string parameter arrives as null; the parent must be a WorkItemBase.
         parentWorkItem.As<WorkItemBase>().CommunicationWorkItem.ChangeActivateRequested(parameter as string, true);
      }
   }
}
