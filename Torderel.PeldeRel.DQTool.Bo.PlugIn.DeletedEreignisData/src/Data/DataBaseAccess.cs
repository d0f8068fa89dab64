/*
 * Reads one numbered package of I_KAMMER rows whose event abbreviation, type or committee no
 * longer occurs in N_KAMMER_EREIGNIS, and returns each row as a dictionary from column name to
 * string. ReadSzenarioDeletedEreignis builds the SQL and passes it to Read. Read binds the package
 * window from the status, runs the command on the shared connection and transaction, and converts
 * each row through MapFromDataRecord. The connection manager is resolved on first use and then
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Data
{
    class DataBaseAccess
    {
        private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

        private WorkItem WorkItem { get; set; }

        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            // The service is fetched from the work item only while the field is still null, so
            // later calls reuse it.
            get { return _dmsDataModelConnectionManager ?? (_dmsDataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>()); }
        }

        public DataBaseAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        /// Reads I_KAMMER entries whose event values are no longer present in N_KAMMER_EREIGNIS. These entries need to be deleted.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadSzenarioDeletedEreignis(DQToolPlugInStatus status)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.ReadSzenarioDeletedEreignis, null, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Only rows whose three event values are all filled are checked, because NULL or
                // empty values mean no event is set. ISNULL turns NULL master values into '', so a
                // NULL in the master table cannot make NOT IN unknown for every row. Each column
                // is compared with all values of that column on its own, and DISTINCT removes the
                // duplicates the join produces.
                string[] sqlCommand = {
                    "SELECT DISTINCT",
                    "    kam.XXSYSID  AS Kammer_XXSYSID,",
                    "    kam.XHDOC AS Kammer_XHDoc,",
                    "    kam.UNIQUE_DOK_ID AS Kammer_UID,",
                    "    kam.DOKU_NR AS Kammer_DokuNr,",
                    "    kam.BETREFF AS Kammer_Betreff,",
                    "    kam.ERSTELL_DATUM AS Kammer_ErstellDatum,",
                    "    kam.EREIGNIS_KÜRZEL AS Kammer_EreignisKuerzel,",
                    "    kam.EREIGNIS_TYP AS Kammer_EreignisTyp,",
                    "    kam.EREIGNIS_GREMIUM AS Kammer_EreignisGremium,",
                    "    kam.EREIGNIS_JAHR AS Kammer_EreignisJahr,",
                    "    kam.SYSINDEXSTATE AS Kammer_SysIndexState",
                    " FROM I_KAMMER as kam LEFT JOIN N_KAMMER_EREIGNIS as n ON (kam.EREIGNIS_KÜRZEL = n.EREIGNIS_KÜRZEL)",
                    " WHERE         (kam.EREIGNIS_KÜRZEL IS NOT NULL AND         -- NULL-Werte bei allen 3 Ereignis-Properties erlaubt",
                    "         kam.EREIGNIS_TYP IS NOT NULL AND",
                    "         kam.EREIGNIS_GREMIUM IS NOT NULL)",
                    "    AND (kam.EREIGNIS_KÜRZEL <> '' AND         -- NULL-Werte bei allen 3 Ereignis-Properties erlaubt",
                    "         kam.EREIGNIS_TYP <> '' AND",
                    "         kam.EREIGNIS_GREMIUM <> '')",
                    "    AND (kam.EREIGNIS_KÜRZEL NOT IN (SELECT DISTINCT ISNULL(EREIGNIS_KÜRZEL,'') FROM N_KAMMER_EREIGNIS) OR",
                    "         kam.EREIGNIS_TYP NOT IN (SELECT DISTINCT ISNULL(EREIGNIS_TYP,'') FROM N_KAMMER_EREIGNIS) OR",
                    "         kam.EREIGNIS_GREMIUM NOT IN (SELECT DISTINCT ISNULL(EREIGNIS_GREMIUM,'') FROM N_KAMMER_EREIGNIS))",
                    "    AND kam.SYSINDEXSTATE < 65000",
                    "    AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo"
                };

                // The lines are joined with newlines so each inline -- comment ends at its own
                // line and does not comment out the rest of the query.
                var result = Read(string.Join("\n", sqlCommand), "I_KAMMER", status);

                recorderScope.SetScopeReturnValue(result);

                return result;
            }
        }

        /// <summary>
        /// Reads values from an indexTable
        /// </summary>
        internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.Read, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> result = new List<IDictionary<string, string>>();
                try
                {
                    // The handler's connection must already be open, and passing its transaction
                    // lets the command run inside the transaction in progress.
                    using (var sqlCmd = new SqlCommand(sqlCommand, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                    {
                        // The timeout is in seconds, so one package may run for up to ten minutes
                        // before it fails.
                        sqlCmd.CommandTimeout = 600;
                        // The window includes both ends. With CurrentDocumentPosition 200 and
                        // PackageSize 100, the query covers DOKU_NR 201 to 300.
                        sqlCmd.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        sqlCmd.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);

                        using (var reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                result.Add(MapFromDataRecord(reader, ddcName));
                            }
                        }
                    }
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    // Any failure is recorded and then rethrown as DQPlugInException, with the
                    // original exception kept as the inner one.
                    DmsRecorder.RecordError(DeletedEreignisDataBaseAccessModule.Read, exception);
                    throw new DQPlugInException(Resources.Exc00001, exception);
                }
            }
        }

        private IDictionary<string, string> MapFromDataRecord(System.Data.IDataReader reader, string archive)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.MapFromDataRecord, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IDictionary<string, string> record = new Dictionary<string, string>();

                for (var i = 0; i < reader.FieldCount; i++)
                {
                    // SQL NULL arrives as DBNull.Value, whose ToString gives an empty string, so
                    // callers cannot tell NULL from empty.
                    var value = reader.GetValue(i);
                    var stringValue = string.Empty;

                    if (value != null)
                    {
                        stringValue = value.ToString();
                    }

                    // The keys are the column aliases, for example Kammer_DokuNr. A repeated
                    // column name makes Add throw.
                    record.Add(reader.GetName(i), stringValue);
                }

                // This is added after the columns, so a query that returns a DDCNAME column would
                // make this Add throw.
                record.Add("DDCNAME", archive);
                return record;
            }

        }
    }
}
