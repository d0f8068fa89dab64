/*
 * Looks up a business partner for a company, either by partner number or by variant number. Both
 * reads go straight to the IDmsDataAccess service, which is taken from the work item's services on
 * first use.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
	public class BusinessPartnerManager : IBusinessPartnerManager
	{
		private IDmsDataAccess dmsDataAccess;

		/// <summary>
		/// The service is looked up only on the first lookup, not in the constructor, and the same
		/// instance is reused after that.
		/// </summary>
		protected IDmsDataAccess DmsDataAccess
		{
			get
			{
				if (null == dmsDataAccess)
				{
					dmsDataAccess = workItem.Services.Get<IDmsDataAccess>();
				}
				return dmsDataAccess;
			}
		}

		private readonly WorkItem workItem;

		[InjectionConstructor]
		public BusinessPartnerManager([ServiceDependency] WorkItem workItem)
		{
			this.workItem = workItem;
		}

		public IBusinessPartner GetBusinessPartner(string companyNumber, string businessPartnerNumber)
		{
			return DmsDataAccess.ReadSpecifiedBusinessPartner(companyNumber, businessPartnerNumber);
		}

		/// <summary>
		/// Same lookup as GetBusinessPartner, but the partner is identified by its variant number
		/// instead of its partner number.
		/// </summary>
		public IBusinessPartner GetBusinessPartnerByAbwNr(string companyNumber, string variantNumber)
		{
			return DmsDataAccess.ReadSpecifiedBusinessPartnerByAbwNr(companyNumber, variantNumber);
		}
	}

	
}
