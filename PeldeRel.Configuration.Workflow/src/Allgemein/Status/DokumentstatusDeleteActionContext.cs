/*
 * Binds the save and close actions of the document status delete dialog to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
	[ActionContext("WorkItem")]
	public sealed class DokumentstatusDeleteActionContext
	{
		private readonly DokumentstatusDeleteWorkItem workItem;

		public DokumentstatusDeleteActionContext([ServiceDependency] DokumentstatusDeleteWorkItem workItem)
		{
			this.workItem = workItem;
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.DokumentstatusDeleteSave")]
		public void Save()
		{
			workItem.SaveEntry();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.DokumentstatusDeleteClose")]
		public void Close()
		{
			workItem.Close();
		}
	}
}
