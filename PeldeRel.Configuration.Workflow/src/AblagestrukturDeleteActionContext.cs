/*
 * Binds the save and close actions of the filing-structure deletion dialog to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow
{
	[ActionContext("WorkItem")]
	public sealed class AblagestrukturDeleteActionContext
	{
		private readonly AblagestrukturDeleteWorkItem workItem;

		public AblagestrukturDeleteActionContext([ServiceDependency] AblagestrukturDeleteWorkItem workItem)
		{
			this.workItem = workItem;
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturDeleteSaveChangesAction")]
		public void SaveChanges()
		{
			workItem.SaveChanges();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturDeleteCloseAction")]
		public void CloseForm()
		{
			workItem.CloseForm();
		}
	}
}
