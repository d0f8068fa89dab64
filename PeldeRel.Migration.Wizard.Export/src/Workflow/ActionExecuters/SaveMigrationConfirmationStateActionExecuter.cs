/*
 * Stores the user's confirmation on the migration report work item. The parameter is passed
 * through as ConfirmationState; a value of any other type reaches SaveConfirmation as null,
 * because the as cast returns null instead of throwing.
 */
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// Executer for saving migration confirmation state.
	/// </summary>
	public class SaveMigrationConfirmationStateActionExecuter : ActionExecuterBase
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
				.MigrationReportWorkItem
				.SaveConfirmation(parameter as ConfirmationState);
		}
	}
}
