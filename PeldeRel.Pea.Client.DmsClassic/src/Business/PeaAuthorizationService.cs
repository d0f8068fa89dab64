/*
 * Answers permission questions for the assistant: the right to change settings is delegated to
 * INukoManager, and every correspondence partner guid is accepted.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
	[Service(typeof(IPeaAuthorizationService))]
	public class PeaAuthorizationService : IPeaAuthorizationService
	{
		/// <summary>
		/// The Guard checks make a null work item or services collection fail at construction
		/// rather than at the first lookup.
		/// </summary>
		public PeaAuthorizationService(WorkItem workItem)
		{
			Guard.ArgumentNotNull(workItem, "workItem");
			Guard.ArgumentMemberNotNull(workItem.Services, "workItem", "Services");
			this.services = workItem.Services;
		}

		private INukoManager NukoManager
		{
			get
			{
				// Looked up again on every access rather than cached.
				return this.services.Get<INukoManager>(true);
			}
		}

		public bool IsUserAllowedToChangeSettings()
		{
			return this.NukoManager.IsUserAllowed();
		}

		public bool IsCorrespondencePartnerAllowed(string guid)
		{
			return true;
		}

		private readonly ServiceCollection services;
	}
}
