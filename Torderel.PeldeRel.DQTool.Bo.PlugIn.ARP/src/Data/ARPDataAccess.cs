/*
 * Fetches one batch of archived documents from I_KAMMER by document number and returns only those
 * whose range, folder, register or parent links match no active entry in N_ARP_BEREICH,
 * N_ARP_ORDNER or N_ARP_REGISTER. ExecuteArpValidationQuery gets the SQL text from
 * GetDocumentsWithIssuesQuery and runs it on the connection and transaction of the connection
 * manager, which is taken from the work item on first use. It then maps each row with
 * MapToArpQueryResult, which reads every numeric column through GetIntValueFromField. Each step
 * runs inside a recorder scope that logs its return value.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Helper;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Database access for the ARP validation.
    /// </summary>
    public class ARPDataAccess
    {
        /// <summary>
        /// Cached after the first read of DataModelConnectionManager, so the service lookup on the
        /// work item happens only once per instance.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// Gets or sets the work item.
        /// </summary>
        /// <value>
        /// The work item.
        /// </value>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets the DMS data model connection manager.
        /// </summary>
        /// <value>
        /// The dms data model connection manager.
        /// </value>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // The lookup needs the work item passed to the constructor; a null work item fails
                // here, at the first query, not at construction.
                if (this._dataModelConnectionManager == null)
                {
                    this._dataModelConnectionManager = this.WorkItem.Services.Get<IDmsDataModelConnectionManager>();
                }
                return this._dataModelConnectionManager;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARPDataAccess" /> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public ARPDataAccess(WorkItem workItem)
        {
            // Not checked for null; see DataModelConnectionManager for where a null value
            // surfaces.
            WorkItem = workItem;
        }

        /// <summary>
        /// Execute ARP validation query.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>list of validation issues</returns>
        /// <exception cref="DQPlugInException">
        /// archiveSetup is <null> or the query failed
        /// </exception>
        public IEnumerable<ArpQueryResult> ExecuteArpValidationQuery(DQToolPlugInStatus state)
        {
            using (var recorderScope = DmsRecorder.RecordScope(OpCodes.DataBaseAccessModule.ExecuteArpValidationQuery))
            {
                IList<ArpQueryResult> result = new List<ArpQueryResult>();
                try
                {
                    var sqlStatement = GetDocumentsWithIssuesQuery();

                    // Only the first setup entry is checked. The exception is thrown inside the
                    // try, so the catch below wraps it again as Exc00001 with this message as the
                    // inner exception.
                    if (state.ArchiveSetup.FirstOrDefault() == null)
                        throw new DQPlugInException("archiveSetup is <null>");

                    // The command joins the handler's current transaction, so it sees uncommitted
                    // changes made on that same connection.
                    using (var command = new SqlCommand(sqlStatement, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                    {
                        // Timeout in seconds (ten minutes), since the query scans three reference
                        // tables for each document.
                        command.CommandTimeout = 600;
                        // The bounds are inclusive and follow the current position, e.g. position
                        // 200 with PackageSize 100 gives DOKU_NR 201 to 300. Gaps in numbering and
                        // documents without issues both make the result shorter, so an empty list
                        // does not mean the batch was empty.
                        command.Parameters.AddWithValue("@docFrom", state.CurrentDocumentPosition + 1);
                        command.Parameters.AddWithValue("@docTo", state.CurrentDocumentPosition + state.PackageSize);

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var value = MapToArpQueryResult(reader);
                                result.Add(value);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including one during mapping, is logged and rethrown wrapped,
                    // and rows read so far are discarded.
                    DmsRecorder.RecordError(OpCodes.DataBaseAccessModule.ExecuteArpValidationQuery, exception);
                    throw new DQPlugInException(Resources.Exc00001, exception);
                }
                // The count is logged only after a successful read.
                recorderScope.RecordInformation("ARPQueryResultList Count: {0}", result.Count);
                recorderScope.SetScopeReturnValue(result);
                return result;
            }
        }


        /// <summary>
        /// Gets the documents with issues query.
        /// </summary>
        /// <returns></returns>
        private string GetDocumentsWithIssuesQuery()
        {
            using (var recorderScope = DmsRecorder.RecordScope(OpCodes.DataBaseAccessModule.GetArpStatement, "I_KAMMER"))
            {
                // Each check turns a NULL name into '' and a NULL ID into 0, appends the ID to the
                // name, and flags 1 when the result is not among the same keys built from the
                // reference table's rows with SYSINDEXSTATE below 65000, e.g. name 'A' with ID 12
                // gives 'A12'. The two link checks put the parent's ID first: the document's range
                // ID plus folder key must match a folder row's ARP_BEREICH_LINK plus its key, and
                // likewise folder ID for registers. The final select keeps only rows whose five
                // flags add up to more than zero.
                var sqlSelect = new string[]{
"with cto as (",
" select XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, BETREFF, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, MANDANT_BEZ, MANDANT_NR,",
"   -- RangeError",
"   IIF (ISNULL (ARP_BEREICH_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_BEREICH_ID, 0))",
"     not in (select ISNULL (ARP_BEREICH_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_BEREICH_ID, 0)) from N_ARP_BEREICH where SYSINDEXSTATE < 65000), 1, 0) as RangeError,",
"   -- FolderError",
"   IIF (ISNULL (ARP_ORDNER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_ORDNER_ID, 0))",
"     not in (select ISNULL (ARP_ORDNER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_ORDNER_ID, 0)) from N_ARP_ORDNER where SYSINDEXSTATE < 65000), 1, 0) as FolderError,",
"   -- RegisterError",
"   IIF (ISNULL (ARP_REGISTER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_REGISTER_ID, 0))",
"     not in (select ISNULL (ARP_REGISTER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_REGISTER_ID, 0)) from N_ARP_REGISTER where SYSINDEXSTATE < 65000), 1, 0) as RegisterError,",
"   -- FolderLinkError",
"   IIF (CONVERT (varchar (32), ISNULL (ARP_BEREICH_ID, 0)) + ISNULL (ARP_ORDNER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_ORDNER_ID, 0))",
"     not in (select CONVERT (varchar (32), ISNULL (ARP_BEREICH_LINK, 0)) + ISNULL (ARP_ORDNER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_ORDNER_ID, 0))",
"       from N_ARP_ORDNER where SYSINDEXSTATE < 65000), 1, 0) as FolderLinkError,",
"   -- RegisterLinkError",
"   IIF (CONVERT (varchar (32), ISNULL (ARP_ORDNER_ID, 0)) + ISNULL (ARP_REGISTER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_REGISTER_ID, 0))",
"     not in (select CONVERT (varchar (32), ISNULL (ARP_ORDNER_LINK, 0)) + ISNULL (ARP_REGISTER_BEZ, '') + CONVERT (varchar (32), ISNULL (ARP_REGISTER_ID, 0))",
"       from N_ARP_REGISTER where SYSINDEXSTATE < 65000), 1, 0) as RegisterLinkError",
" from I_KAMMER",
" where SYSINDEXSTATE < 65000 AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",
")",
"select * from cto where (RangeError + FolderError + RegisterError + FolderLinkError + RegisterLinkError > 0);"};
                // The logged text is the same string that is returned.
                recorderScope.SetScopeReturnValue(string.Join("\n", sqlSelect));
                return string.Join("\n", sqlSelect);
            }
        }

        /// <summary>
        /// Maps to arp query result.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private ArpQueryResult MapToArpQueryResult(IDataRecord reader)
        {
            using (var recorderScope = DmsRecorder.RecordScope(OpCodes.DataBaseAccessModule.ExecuteArpValidationQuery))
            {

                // DdcName is fixed to I_KAMMER because the query reads only that table. Text
                // columns that are NULL become empty strings through DBNull.ToString, and numeric
                // columns become 0. The column names must match the query's aliases, or the
                // indexer throws and the whole batch fails.
                var result = new ArpQueryResult
                {
                    XXSysId = GetIntValueFromField(reader["XXSYSID"]),
                    XHDoc = reader["XHDOC"].ToString(),
                    DdcName = "I_KAMMER",
                    UniqueDocId = reader["UNIQUE_DOK_ID"].ToString(),
                    DokuNr = GetIntValueFromField(reader["DOKU_NR"]),
                    BereichBez = reader["ARP_BEREICH_BEZ"].ToString(),
                    BereichId = GetIntValueFromField(reader["ARP_BEREICH_ID"]),
                    OrdnerBez = reader["ARP_ORDNER_BEZ"].ToString(),
                    OrdnerId = GetIntValueFromField(reader["ARP_ORDNER_ID"]),
                    RegisterBez = reader["ARP_REGISTER_BEZ"].ToString(),
                    RegisterId = GetIntValueFromField(reader["ARP_REGISTER_ID"]),
                    MandantBez = reader["MANDANT_BEZ"].ToString(),
                    MandantNr = GetIntValueFromField(reader["MANDANT_NR"]),
                    RangeError = GetIntValueFromField(reader["RangeError"]),
                    FolderError = GetIntValueFromField(reader["FolderError"]),
                    RegisterError = GetIntValueFromField(reader["RegisterError"]),
                    FolderLinkError = GetIntValueFromField(reader["FolderLinkError"]),
                    RegisterLinkError = GetIntValueFromField(reader["RegisterLinkError"])
                };
                recorderScope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Gets the integer value from field.
        /// </summary>
        /// <param name="fieldValue">The field value.</param>
        /// <returns></returns>
        private int GetIntValueFromField(object fieldValue)
        {
            // The field value is formatted into the scope text on every call, which means once per
            // numeric column for every row.
            using (var recorderScope = DmsRecorder.RecordScope(OpCodes.DataBaseAccessModule.GetIntValueFromField,
                                                         string.Format("fieldValue: {0}", fieldValue)))
            {
                int result;
                // Null gives "0", and DBNull gives an empty string that fails to parse, so both
                // end up as 0. Non-numeric text or a value outside the Int32 range also yields 0,
                // e.g. "12" gives 12 and "abc" gives 0, so a 0 here cannot be told apart from a
                // missing value.
                if (!Int32.TryParse(fieldValue == null ? "0" : fieldValue.ToString(), out result))
                {
                    result = default(int);
                }
                recorderScope.SetScopeReturnValue(result);
                return result;
            }
        }
    }
}
