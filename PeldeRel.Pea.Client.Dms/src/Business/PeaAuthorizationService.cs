/*
 * Answers two permission questions by resolving the access and correspondence-partner managers
 * from the service manager each time a property is read. Settings changes require a specific
 * function to be granted. A partner counts as allowed whenever a lookup by GUID finds one.
 */
using PeldeRel.Base.Interface.Business.Access;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Component;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Dms.Business
{
	[Service(typeof(IPeaAuthorizationService))]
	public class PeaAuthorizationService : IPeaAuthorizationService
	{
		/// <summary>
		/// The function whose authorization decides IsUserAllowedToChangeSettings.
		/// </summary>
		private const EnumNukoFunction PeaSettingsFunction = (EnumNukoFunction)1412;

		private readonly IServiceManager serviceManager;

		/// <summary>
		/// Resolved on every access and never cached. The true argument is passed to Get on each
		/// call.
		/// </summary>
		private IAccessManager AccessManager => serviceManager.Get<IAccessManager>(true);

		private ICorrespondencePartnerManager CorrParManager => serviceManager.Get<ICorrespondencePartnerManager>(true);

		public PeaAuthorizationService([ServiceDependency] IServiceManager serviceManager)
		{
			Guard.ArgumentNotNull(serviceManager, nameof(serviceManager));
			this.serviceManager = serviceManager;
		}

		public bool IsUserAllowedToChangeSettings()
		{
			// Only the Allowed state counts. Every other authorization state returns false.
			return AccessManager.FunctionAllowed(PeaSettingsFunction) == Torderel.Framework.Security.AuthorizationState.Allowed;
		}

		public bool IsCorrespondencePartnerAllowed(string guid)
		{
			ICorrespondencePartner correspondencePartner = CorrParManager.GetCorrespondencePartnerByGuid(1, guid, null, null, null, 0, true);
			// Any non-null result means allowed. A failed lookup is not told apart from a denied
			// one.
			return correspondencePartner is not null;
		}
	}
}
