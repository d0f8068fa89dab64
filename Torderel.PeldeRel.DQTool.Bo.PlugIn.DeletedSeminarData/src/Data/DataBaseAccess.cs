/*
 * Reads one batch of active chamber documents (I_KAMMER) whose seminar id matches no seminar (N_LEHRGANG), as
 * column-name-to-text dictionaries (Kammer_* columns and DDCNAME) over the DMS connection and transaction of the work
 * item, after the pattern of the deleted-person plug-in's DataBaseAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Data
{
    /// <summary>
    /// Runs one raw SQL query for the deleted-seminar check and returns its rows as plain string
    /// dictionaries rather than mapped objects. The query uses the connection and transaction of
    /// the work item's DMS connection handler and covers only the status's current document window.
    /// Any failure is recorded and rethrown as a DQPlugInException.
    /// </summary>
    internal class DataBaseAccess
    {
        public DataBaseAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        /// <summary>
        /// Returns one dictionary per distinct matching document, keyed by the query's column
        /// aliases plus DDCNAME. An empty list means no document in the window points at a missing
        /// seminar.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadSzenarioDeletedSeminar(DQToolPlugInStatus status)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DeletedSeminarAccessProviderModule.ExecuteStatement))
            {
                // The IS NOT NULL filter in the subquery is needed because, in SQL, NOT IN against
                // a list holding a NULL is never true, which would hide every document.
                const string sql = "SELECT DISTINCT t0.DOKU_NR AS Kammer_DokuNr, t0.XXSYSID AS Kammer_XXSYSID, t0.XHDOC AS Kammer_XHDoc, " +
                                   "t0.UNIQUE_DOK_ID AS Kammer_UID, t0.LEHRGANG_ID AS Kammer_LehrgangId, t0.LEHRGANG_SCHLUESSEL AS Kammer_LehrgangSchluessel, " +
                                   "t0.LEHRGANG_KURZNAME AS Kammer_LehrgangBez, t0.LEHRGANG_JAHR AS Kammer_LehrgangJahr " +
                                   "FROM I_KAMMER AS t0 " +
                                   "WHERE t0.LEHRGANG_ID IS NOT NULL AND t0.LEHRGANG_ID <> '' " +
                                   "AND t0.LEHRGANG_ID NOT IN (SELECT LEHRGANG_ID FROM N_LEHRGANG WHERE LEHRGANG_ID IS NOT NULL) " +
                                   "AND t0.SYSINDEXSTATE < 65000 AND t0.DOKU_NR >= @docFrom AND t0.DOKU_NR <= @docTo";
                var result = new List<IDictionary<string, string>>();
                var handler = WorkItem.Services.Get<IDmsDataModelConnectionManager>().GetConnectionHandler();
                try
                {
                    // The command carries the handler's transaction, because SqlClient refuses to
                    // run a command on a connection with a pending local transaction unless the
                    // command is enlisted in it.
                    using (var command = new SqlCommand(sql, handler.SqlConnection, handler.SqlTransaction))
                    {
                        // Six hundred seconds, in place of the SqlClient default of thirty.
                        command.CommandTimeout = 600;
                        // The window is inclusive at both ends: position 2000 with package size
                        // 500 reads DOKU_NR 2001 to 2500.
                        command.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        command.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                        using (var reader = command.ExecuteReader(CommandBehavior.Default))
                        {
                            while (reader.Read())
                            {
                                var row = new Dictionary<string, string>();
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    // A NULL column arrives as DBNull, whose ToString gives an
                                    // empty string, so missing values end up as empty strings, not
                                    // null.
                                    row.Add(reader.GetName(i), reader.GetValue(i)?.ToString() ?? string.Empty);
                                }

                                // Added after the column loop so every row names its source table.
                                // The query has no column called DDCNAME, so this Add does not
                                // collide.
                                row.Add("DDCNAME", "I_KAMMER");
                                result.Add(row);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The caught exception becomes the inner exception and its message is reused,
                    // so callers see one exception type for any database failure here.
                    DmsRecorder.RecordError(DeletedSeminarAccessProviderModule.ExecuteStatement, ex);
                    throw new DQPlugInException(ex.Message, ex);
                }

                return result;
            }
        }
    }
}
