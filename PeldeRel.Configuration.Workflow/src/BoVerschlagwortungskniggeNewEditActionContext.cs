/*
 * Binds the save and close actions of the filing-rule new/edit dialog (BO edition) to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow
{
	[ActionContext("WorkItem")]
	public sealed class BoVerschlagwortungskniggeNewEditActionContext
	{
		private readonly BoVerschlagwortungskniggeNewEditWorkItem workItem;

		public BoVerschlagwortungskniggeNewEditActionContext([ServiceDependency] BoVerschlagwortungskniggeNewEditWorkItem workItem)
		{
			this.workItem = workItem;
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.BOVerschlagwortungskniggeNewEditSaveChangesAction")]
		public void SaveChanges()
		{
			workItem.SaveChanges();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.BOVerschlagwortungskniggeNewEditCloseAction")]
		public void CloseForm()
		{
			workItem.CloseForm();
		}
	}
}
