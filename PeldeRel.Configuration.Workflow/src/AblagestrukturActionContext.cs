/*
 * Binds the filing-structure screen's actions (new area, folder or register; edit; delete) to its work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow
{
	/// <summary>
	/// Holds no state of its own: each action method only forwards to the injected
	/// AblagestrukturWorkItem.
	/// </summary>
	[ActionContext("WorkItem")]
	public sealed class AblagestrukturActionContext
	{
		private readonly AblagestrukturWorkItem workItem;

		public AblagestrukturActionContext([ServiceDependency] AblagestrukturWorkItem workItem)
		{
			this.workItem = workItem;
		}

		/// <summary>
		/// Each ActionTarget id has to equal the action name that a button or menu entry is bound
		/// to, or the action reaches no method here.
		/// </summary>
		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturNewBereichAction")]
		public void OpenNewBereichView()
		{
			workItem.OpenNewBereichView();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturNewOrdnerAction")]
		public void OpenNewOrdnerView()
		{
			workItem.OpenNewOrdnerView();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturNewRegisterAction")]
		public void OpenNewRegisterView()
		{
			workItem.OpenNewRegisterView();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturEditAction")]
		public void EditEntry()
		{
			workItem.EditEntry();
		}

		[ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturDeleteAction")]
		public void DeleteEntry()
		{
			workItem.DeleteEntry();
		}
	}
}
