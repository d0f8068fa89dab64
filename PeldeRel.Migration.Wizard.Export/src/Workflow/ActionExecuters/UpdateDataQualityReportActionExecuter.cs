/*
 * Asks the parent's communication work item to update the data quality report. Only a null parent
 * is rejected, and the parameter is not used.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// A <see cref="ActionExecuterBase"/> implementation which allows to update the data quality report.
	/// </summary>
	public class UpdateDataQualityReportActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Execute the workflow action.
		/// </summary>
		/// <param name="parentWorkItem">The parent work item.</param>
		/// <param name="parameter">A parameter for the workflow action execution.</param>
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

			parentWorkItem
				.As<WorkItemBase>()
				.CommunicationWorkItem
				.UpdateDataQualityReport();
		}
	}
}
