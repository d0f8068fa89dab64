using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;

namespace PeldeRel.Migration.Interface
{
    /// <summary>
    /// Interface for querying and managing queries in DMS-Classic.
    /// </summary>
    public interface IDmsClassicQueryController
    {
        /// <summary>
        /// Gets a list of all global queries in DMS-Classic.
        /// </summary>
        /// <returns>The list of all queries in DMS-Classic.</returns>
        IList<DmsClassicQuery> GetIndividualGlobalQueries();

        /// <summary>
        /// Gets a list of all the queries of the user in DMS-Classic which were imported for personal queries.
        /// </summary>
        /// <returns>The list of all queries in DMS-Classic.</returns>
        IList<DmsClassicQuery> GetIndividualUserQueries();
    }
}
