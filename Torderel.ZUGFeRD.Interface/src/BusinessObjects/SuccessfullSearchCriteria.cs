using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.Globals;
using Torderel.Framework.ServiceBus.Crosscut;
using System.Collections.Generic;

/*!
 * \file
 * \brief   Contains all the relevant classes sent as a result of a successful search criterium.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Used to hold the search criteria used in the DMS search result view, as well as the total amount
    /// of companies found and the companies in detail.
    /// </summary>
    public class SuccessfulSearchCriteria: Result
    {
        /// <summary>
        /// The type of the successful search.
        /// </summary>
        /// <remarks>
        /// Enum containing all possible types that are checked in the LegalCheck
        /// when iterating through the list of search criteria.
        /// </remarks>
        public SearchCriteria CriteriaType { get; set; }

        /// <summary>
        /// All companies found after the search.
        /// </summary>
        /// <remarks>
        /// Not necessarily containing all information if there are too many companies found.
        /// </remarks>
        public List<Company> CompaniesFound { get; set; }
    }

    /// <summary>
    /// Holds the information on one company after a successful search.
    /// </summary>
    public class Company : Result
    {
        /// <summary>
        /// Contains the Guid of the matching company.
        /// </summary>
        public System.Guid Guid { get; set; }

        /// <summary>
        /// Contains the Number of the matching company.
        /// </summary>
        public ulong Number { get; set; }

        /// <summary>
        /// Contains the name of the matching company.
        /// </summary>
        public string Name { get; set; }
    }
}
