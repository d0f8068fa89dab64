/*
 * Declares the storage side of the matching database: writing a domain's SDD object collection as
 * a refill or an update, resetting the institution and client tables, and reading a table's last
 * update time. It also covers reading and replacing the client exclusion list, looking up clients
 * by id and deleting a client. InsertedRows holds the number of inserted rows and has a setter, so
 * callers can reset it between runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PeldeRel.Pea.PlugIn.Sdd.Business;
using PeldeRel.Pea.PlugIn.Sdd.Interface;

namespace PeldeRel.Pea.MatchingData.Data
{
    /// <summary>
    /// GetClientsByIds takes string ids but keys its result by Guid, and the bool tells whether
    /// each client is unlocked; since dictionary keys are unique, an id listed twice gives one
    /// entry. GetLastUpdateTimeStamp returns a non-nullable DateTime, so even a table that was
    /// never updated must map to some DateTime value.
    /// </summary>
    public interface IMatchingDbController
    {
        #region Properties

        /// <summary>
        /// Gets the number of inserted rows
        /// </summary>
        int InsertedRows { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes the values of the domains database.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="sddObjectCollection">The SDD object collection.</param>
        /// <param name="refill">A flags the state refill = true or update = false</param>
        void WriteToMatchingDb(EnumDomains domain, ISddObjectCollection sddObjectCollection, bool refill);

        /// <summary>
        /// Executes the sql update institution statement.
        /// </summary>
        void ResetInstitutionTable();

        /// <summary>
        /// Executes the sql update client statement.
        /// </summary>
        void ResetClientTable();

        /// <summary>
        /// Gets the last update time stamp of the given table.
        /// </summary>
        /// <param name="table">The table to get the update time stamp.</param>
        /// <returns>A <see cref="DateTime"/></returns>
        DateTime GetLastUpdateTimeStamp(string table);

        /// <summary>
        /// Gets the clients with updates on exclusion list.
        /// </summary>
        /// <returns>A list of client ids <see cref="List{T}"/></returns>
        List<string> GetClientsOnExclusionList();

        /// <summary>
        /// Sets the given values on the exclusion list.
        /// </summary>
        /// <param name="excludedClients">A list of clients on exclusion list</param>
        void SetClientsOnExclusionList(List<string> excludedClients);

        /// <summary>
        /// Gets all clients by the given list of client IDs.
        /// </summary>
        /// <param name="filterIds">The ids</param>
        /// <returns>The clients with a bool if the client is unlocked or not a dictionary <see cref="Dictionary{TKey,TValue}"/></returns>
        Dictionary<Guid, bool> GetClientsByIds(List<string> filterIds);

        /// <summary>
        /// Deletes a client by the given id.
        /// </summary>
        /// <param name="id">The id to delete.</param>
        void DeleteClientById(string id);

        #endregion Methods
    }
}
