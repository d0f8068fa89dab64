/*
 * Binds the save and cancel actions of the Office-integration profile access dialog to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow.OfficeIntegration
{
	[ActionContext("WorkItem")]
	public sealed class OfficeIntegrationAccessActionContext
	{
		private readonly OfficeIntegrationAccessWorkItem workItem;

		public OfficeIntegrationAccessActionContext([ServiceDependency] OfficeIntegrationAccessWorkItem workItem)
		{
			this.workItem = workItem;
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.OfficeIntegrationSaveAccess")]
		public void SaveAccess()
		{
			workItem.SaveAccess();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.OfficeIntegrationCancelAccess")]
		public void CancelAccess()
		{
			workItem.CancelAccess();
		}
	}
}
