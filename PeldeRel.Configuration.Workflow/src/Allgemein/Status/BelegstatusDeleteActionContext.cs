/*
 * Binds the save and close actions of the receipt status delete dialog to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
	[ActionContext("WorkItem")]
	public sealed class BelegstatusDeleteActionContext
	{
		private readonly BelegstatusDeleteWorkItem workItem;

		public BelegstatusDeleteActionContext([ServiceDependency] BelegstatusDeleteWorkItem workItem)
		{
			this.workItem = workItem;
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.BelegstatusDeleteSave")]
		public void Save()
		{
			workItem.SaveEntry();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.BelegstatusDeleteClose")]
		public void Close()
		{
			workItem.Close();
		}
	}
}
