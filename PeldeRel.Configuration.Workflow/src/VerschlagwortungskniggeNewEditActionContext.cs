/*
 * Binds the save and close actions of the filing-rule new/edit dialog to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow
{
	/// <summary>
	/// The work item comes in as a service dependency and is held for the object's lifetime. Each
	/// action target below does nothing but forward to one method of that work item.
	/// </summary>
	[ActionContext("WorkItem")]
	public sealed class VerschlagwortungskniggeNewEditActionContext
	{
		private readonly VerschlagwortungskniggeNewEditWorkItem workItem;

		public VerschlagwortungskniggeNewEditActionContext([ServiceDependency] VerschlagwortungskniggeNewEditWorkItem workItem)
		{
			this.workItem = workItem;
		}

		/// <summary>
		/// Any check, confirmation or state change for saving or closing happens in the work item,
		/// not here.
		/// </summary>
		[ActionTarget("PeldeRel.Configuration.Presentation.VerschlagwortungskniggeNewEditSaveChangesAction")]
		public void SaveChanges()
		{
			workItem.SaveChanges();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.VerschlagwortungskniggeNewEditCloseAction")]
		public void CloseForm()
		{
			workItem.CloseForm();
		}
	}
}
