/*
 * Stores the user's confirmation on the requirements report work item. The parameter is passed on
 * as ConfirmationState; any other type, or null, reaches SaveConfirmation as null, because the as
 * cast does not throw.
 */
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// Executer for saving requirements confirmation state.
	/// </summary>
	public class SaveRequirementsConfirmationStateActionExecuter : ActionExecuterBase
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
				.RequirementsReportWorkItem
				.SaveConfirmation(parameter as ConfirmationState);
		}
	}
}
