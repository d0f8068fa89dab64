/*
 * Looks up one business partner of a company by company number plus either the business partner
 * number or a variant number, all passed as strings.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms
{

    /// <summary>
    /// Provides access to business partners.
    /// </summary>
    public interface IBusinessPartnerManager
    {
        /// <summary>
        /// Gets the business partner.
        /// </summary>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="businessPartnerNumber">The business partner number.</param>
        /// <returns>The business partner.</returns>
        IBusinessPartner GetBusinessPartner(string companyNumber, string businessPartnerNumber);
        /// <summary>
        /// Second lookup in the same company, keyed by variantNumber instead of the partner number.
        /// </summary>
        IBusinessPartner GetBusinessPartnerByAbwNr(string companyNumber, string variantNumber);
    }

}
