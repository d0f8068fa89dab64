/*
 * Reads the active chamber documents (I_KAMMER) of the current batch whose creation date (ERSTELL_DATUM) is missing or
 * differs from the document date (DOKU_DATUM), over the DMS connection of the work item, as issue documents carrying
 * both dates (yyyy-MM-dd) in their custom values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.Data
{
    /// <summary>
    /// Runs the creation-date check's single query and turns each row into a DQToolDocumentResult
    /// ready for the issue holder. The query uses the work item's DMS connection handler and its
    /// transaction and is limited to the status's batch window. Every result is stamped with the
    /// plug-in id the caller passes in, and both dates are stored as invariant text in
    /// CustomValues.
    /// </summary>
    public class ErstellDatumDataAccess
    {
        public ErstellDatumDataAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        /// <summary>
        /// Returns an empty list when no document in the window qualifies.
        /// </summary>
        public IList<DQToolDocumentResult> ReadIssueDocuments(DQToolPlugInStatus status, int plugInId)
        {
            using (DmsRecorder.RecordScope(PrinciplesModule.ReadIssueDocuments))
            {
                var result = new List<DQToolDocumentResult>();
                var handler = WorkItem.Services.Get<IDmsDataModelConnectionManager>().GetConnectionHandler();
                // The ERSTELL_DATUM IS NULL branch is needed because a comparison with NULL is
                // never true in SQL, so documents lacking a creation date would otherwise be
                // skipped. Documents without a document date are never returned.
                const string sql = "SELECT XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ERSTELL_DATUM, DOKU_DATUM FROM I_KAMMER " +
                                   "WHERE SYSINDEXSTATE < 65000 AND DOKU_DATUM IS NOT NULL AND (ERSTELL_DATUM IS NULL OR ERSTELL_DATUM <> DOKU_DATUM) " +
                                   "AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo";
                using (var command = new SqlCommand(sql, handler.SqlConnection, handler.SqlTransaction))
                {
                    // The window is inclusive: position 0 with package size 1000 covers DOKU_NR 1
                    // to 1000.
                    command.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                    command.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The as string casts yield null for a NULL XHDOC or UNIQUE_DOK_ID,
                            // while Convert.ToInt32 throws InvalidCastException on a NULL XXSYSID
                            // or DOKU_NR.
                            var document = new DQToolDocumentResult
                            {
                                XXSysId = Convert.ToInt32(reader["XXSYSID"]), XHDoc = reader["XHDOC"] as string, UniqueDocId = reader["UNIQUE_DOK_ID"] as string,
                                DocumentNumber = Convert.ToInt32(reader["DOKU_NR"]), DDCName = "I_KAMMER", PlugInId = plugInId
                            };
                            // A missing creation date is stored as null, which the SQL filter
                            // allows only for this column.
                            document.CustomValues["ERSTELL_DATUM"] = Date(reader["ERSTELL_DATUM"]);
                            document.CustomValues["DOKU_DATUM"] = Date(reader["DOKU_DATUM"]);
                            result.Add(document);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Keeps year, month and day with invariant digits and hyphens, so any time part is
        /// dropped. Both null and DBNull give null.
        /// </summary>
        private static string Date(object value) =>
            value == null || value == DBNull.Value ? null : Convert.ToDateTime(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
