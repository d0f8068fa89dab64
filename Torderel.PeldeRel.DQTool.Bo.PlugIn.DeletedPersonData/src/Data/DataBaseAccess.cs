/*
 * Reads one batch of documents whose person reference matches no entry in the person table, and
 * returns each row as a column-name-to-text dictionary. ReadSzenarioDeletedPerson supplies the SQL
 * text, Read runs it on the shared connection and transaction from the connection manager with
 * batch bounds taken from the plug-in status, and MapFromDataRecord turns each row into a
 * dictionary tagged with the source table name. The connection manager is looked up lazily from
 * the work item's services, so the work item given to the constructor must hold that service by
 * the time the first query runs.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Data
{
    internal class DataBaseAccess
    {
        private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Resolved from the work item's services on first access and cached in the backing field,
        /// so later calls reuse the same manager instance.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                return _dmsDataModelConnectionManager ?? (_dmsDataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());
            }
        }

        /// <summary>
        /// Initializes a new instance of the DataBaseAccess Class.
        /// </summary>
        /// <param name="workItem">The WorkItem Object.</param>
        public DataBaseAccess(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        /// <summary>
        /// Reading of script for DeletedPersonDataSzenario.
        /// </summary>
        /// <returns> The IList of IDictionary Objects. </returns>
        internal IList<IDictionary<string, string>> ReadSzenarioDeletedPerson(DQToolPlugInStatus status)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.ReadSzenarioDeletedPerson))
            {
                // A document row qualifies only when its person id, number and short name are all
                // non-null and non-empty, none of the three occurs in N_PERSON, its index state is
                // below 65000 and its document number lies inside the current batch. The person
                // number in N_PERSON is cast to varchar(13), with NULL replaced by 0, so it is
                // compared with the document's value as text; DISTINCT collapses rows repeated by
                // the join.
                string[] sqlCommand = new[]
                {
                    "SELECT DISTINCT",
                    "   t0.DOKU_NR AS Kammer_DokuNr,",
                    "   t0.XXSYSID,",
                    "   t0.XHDOC AS Kammer_XHDoc,",
                    "   t0.UNIQUE_DOK_ID AS Kammer_UID,",
                    "   t0.ERSTELL_DATUM AS Kammer_ErstellDatum,",
                    "   t0.BETREFF AS Kammer_Betreff,",
                    "   t0.PERSON_ID AS Kammer_PersonId,",
                    "   t0.PERSON_KENNUMMER AS Kammer_PersonNummer,",
                    "   t0.PERSON_KURZNAME AS Kammer_Kurzname,",
                    "   t0.SYSINDEXSTATE AS Kammer_SysIndexState",
                    " FROM I_KAMMER as t0",
                    " LEFT JOIN N_PERSON as [t1] ON  (t0.PERSON_ID = t1.PERSON_ID)",
                    " WHERE ((t0.PERSON_ID IS NOT NULL AND         -- NULL-Werte bei allen 3 Person-Properties erlaubt",
                    "t0.PERSON_KENNUMMER IS NOT NULL AND",
                    "t0.PERSON_KURZNAME IS NOT NULL))",
                    "AND ((t0.PERSON_ID <> '' AND                -- Leer - Werte bei allen 3 Person - Properties erlaubt",
                    "      t0.PERSON_KENNUMMER <> '' AND",
                    "      t0.PERSON_KURZNAME <> ''))",
                    "AND t0.PERSON_ID NOT IN (SELECT DISTINCT PERSON_ID FROM N_PERSON)",
                    "AND t0.PERSON_KURZNAME NOT IN (SELECT DISTINCT PERSON_KURZNAME FROM N_PERSON WHERE PERSON_KURZNAME IS NOT NULL)",
                    "AND t0.PERSON_KENNUMMER NOT IN (SELECT DISTINCT CAST((ISNULL(PERSON_KENNUMMER,0)) as varchar(13)) FROM N_PERSON)",
                    "AND t0.SYSINDEXSTATE < 65000",
                    "AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",
                };

                // The fragments are joined with line breaks because several end in -- comments;
                // joined on one line, each comment would swallow the conditions after it. The
                // table name is passed on so every returned row records where it came from.
                var read = this.Read(string.Join("\n", sqlCommand), "I_KAMMER", status);
                scope.SetScopeReturnValue(read);
                return read;
            }
        }

        /// <summary>
        /// Reading by sqlCommand for DeletedPersonDataSzenario.
        /// </summary>
        /// <param name="sqlCommand">The Sql-Command.</param>
        /// <param name="ddcName">The name of the DDC.</param>
        /// <returns> The IList of IDictionary Objects. </returns>
        internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.Read))
            {
                IList<IDictionary<string, string>> queryResult = new List<IDictionary<string, string>>();

                try
                {   
                    // The command uses the handler's existing connection and current transaction;
                    // a command on a connection with an open local transaction must carry that
                    // transaction or ADO.NET refuses to run it. The connection is not opened here,
                    // so it must already be open.
                    using (SqlCommand command = new SqlCommand(sqlCommand, this.DataModelConnectionManager.GetConnectionHandler().SqlConnection, this.DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                    {
                        // The timeout is in seconds, allowing up to ten minutes for a large batch.
                        command.CommandTimeout = 600;

                        // The batch bounds are inclusive and start one past the position: with
                        // CurrentDocumentPosition 200 and PackageSize 100, DOKU_NR 201 through 300
                        // are read. Both parameters are added for every statement passed in.
                        command.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        command.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);

                        using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                        {
                            while (reader.Read())
                            {
                                queryResult.Add(MapFromDataRecord(reader, ddcName));
                            }
                        }
                    }

                    scope.SetScopeReturnValue(queryResult);
                    return queryResult;                    
                }
                catch (Exception ex)
                {
                    // Any failure, including a timeout, is recorded with the original exception
                    // and then rethrown as DQPlugInException carrying a resource message and the
                    // original as inner exception; a partly filled result is discarded.
                    DmsRecorder.RecordError(DeletedPersonDataBaseAccessModule.Read, ex);
                    throw new DQPlugInException(Resources.Exc00001, ex);
                }
            }
        }

        /// <summary>
        /// Maps the result fields to dictionary row.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        /// <param name="archive">The archive.</param>
        private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.MapFromDataRecord))
            {
                IDictionary<string, string> dataRow = new Dictionary<string, string>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // A database NULL arrives as DBNull.Value, not null, and its ToString gives an
                    // empty string, so NULL and empty columns both map to an empty string.
                    object value = reader.GetValue(i);
                    string result = string.Empty;

                    if (value != null)
                    {
                        result = value.ToString();
                    }

                    // Dictionary.Add throws on a duplicate key, so the query must return distinct
                    // column names.
                    dataRow.Add(reader.GetName(i), result);
                }

                // The source table name is stored under DDCNAME after the columns, so no result
                // column may use that name.
                dataRow.Add("DDCNAME", archive);

                return dataRow;
            }
        }
    }
}
