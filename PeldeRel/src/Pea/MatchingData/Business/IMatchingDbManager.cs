/*
 * Declares the operations that fill the matching database from master data: a full refill or an
 * update of named tables, an update of one object by table and guid, deleting one client or the
 * content of tables, and updating the client table. The table-level operations return a
 * RefillState, so a caller can tell a refill failure apart from a failure to reinitialize
 * afterwards. The single-object update reports only a bool, and deleting one client reports
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PeldeRel.Pea.MatchingData.Data;
using Torderel.Framework.EventModel;
using Torderel.Framework.MicroKernel;

namespace PeldeRel.Pea.MatchingData.Business
{
    /// <summary>
    /// Here update=true means an update, while IMatchingDbController.WriteToMatchingDb takes a
    /// refill flag where true means refill, so the two flags have opposite meaning.
    /// </summary>
    public interface IMatchingDbManager
    {
        #region Methods

        /// <summary>
        /// Handles the refill or update given by the update flag.
        /// </summary>
        /// <param name="refill">A flag whether it's a refill or update process.</param>
        /// <param name="tables">The tables to refill or to update</param>
        /// <param name="reinitializeMatchingServer">Whether to reinitialize the MatchingServer</param>
        /// <returns>A <see cref="RefillState"/></returns>
        RefillState HandleDataByTables(bool refill, List<string> tables, bool reinitializeMatchingServer);

        /// <summary>
        /// Updates an object by a given table name and a guid
        /// </summary>
        /// <param name="table">The table name</param>
        /// <param name="guid">The guid</param>
        /// <returns>True: Update successful, False: Update failed (error case)</returns>
        bool UpdateObjectByGuid(string table, Guid guid);

        /// <summary>
        /// Deletes a client object by the given guid.
        /// </summary>
        void DeleteClientObjectByGuid(string guid);

        /// <summary>
        /// Deletes the content of the given tables.
        /// </summary>
        /// <param name="tables">The tables to delete the content of</param>
        /// <param name="reinitializeMatchingServer">Whether to reinitialize the MatchingServer</param>
        /// <returns>A <see cref="RefillState"/></returns>
        RefillState DeleteContent(List<string> tables, bool reinitializeMatchingServer);

        /// <summary>
        /// Updates the client table of the client database.
        /// </summary>
        RefillState UpdateClientTable(bool reinitializeMatchingServer);

        #endregion
    }
}
