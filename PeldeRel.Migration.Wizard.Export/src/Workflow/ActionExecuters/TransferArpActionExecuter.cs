/*
 * Starts the ARP transfer through the parent's communication work item; the parameter is ignored
 * and nothing is checked before the call.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// A <see cref="ActionExecuterBase"/> implementation which allows to transfer the arp to enterprise.
	/// </summary>
	public class TransferArpActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Execute the workflow action.
		/// </summary>
		/// <param name="parentWorkItem">The parent work item.</param>
		/// <param name="parameter">A parameter for the workflow action execution.</param>
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			parentWorkItem
				.As<WorkItemBase>()
				.CommunicationWorkItem
				.TransferArp();
		}
	}
}
