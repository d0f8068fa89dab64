/*
 * Finds archived documents whose area, folder or register IDs and names disagree with the
 * reference tables N_ARP_BEREICH, N_ARP_ORDNER and N_ARP_REGISTER, one DOKU_NR window at a time. A
 * caller passes ExecuteArpValidationQuery a list of tables, the plug-in state and a function that
 * yields the SQL for each table. GetArpStatementByTable and
 * GetDocumentsWithInvalidRegistersStatementByTable are two such builders, and both rely on the
 * @docFrom and @docTo parameters that the executor binds. Each returned row becomes an
 * ARPQueryResult through MapToARPQueryResult, which reads numbers through GetIntValueFromField so
 * that missing or non-numeric values become -1. All queries share the connection and transaction
 * of the data model connection manager, which is fetched once from the work item's services.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Torderel.PeldeRel.DQTool.PlugIn.ARP.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.DQTool.PlugIn.ARP.OpCodes;
using System.Linq;

namespace Torderel.PeldeRel.DQTool.PlugIn.ARP.Data
{
    /// <summary>
    /// Class to Execute the Data Access for the ARP Plugin.
    /// </summary>
    public class ARPDataAccess
    {
        #region Private Properties

        /// <summary>
        /// Gets or sets the work item.
        /// </summary>
        /// <value>
        /// The work item.
        /// </value>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets or sets the data model connection manager.
        /// </summary>
        /// <value>
        /// The data model connection manager.
        /// </value>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// Gets the data model connection manager.
        /// </summary>
        /// <value>
        /// The data model connection manager.
        /// </value>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // The manager is resolved on first use rather than in the constructor, so the work
                // item's services only need to offer it once a query runs. The same instance is
                // then reused for every later query.
                if (_dataModelConnectionManager == null)
                {
                    _dataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>();
                }

                return _dataModelConnectionManager;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ARPDataAccess"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public ARPDataAccess(WorkItem workItem)
        {
            // The work item is only stored here; nothing is read from it until
            // DataModelConnectionManager is first touched.
            WorkItem = workItem;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the query to find all ARP Issues.
        /// </summary>
        /// <returns>A list of found ARP Issues</returns>
        public IEnumerable<ARPQueryResult> ExecuteArpValidationQuery(IList<string> tableNames, DQToolPlugInStatus state, Func<string, string> getStatement)
        {
            // The whole batch over all tables is timed in one performance scope, and its return
            // value is set only when every table succeeded.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Performance, DataBaseAccessModule.ExcuteArpValidationQuery))
            {
                // Results from all tables go into this one list, in the order of tableNames and,
                // within a table, in the order the statement returns them.
                IList<ARPQueryResult> arpQueryResultList = new List<ARPQueryResult>();

                try
                {
                    // The state is never changed here: the same CurrentDocumentPosition window is
                    // applied to every table, and moving on to the next batch is left to the
                    // caller.
                    foreach (var table in tableNames)
                    {

                        // The statement is built before the setup lookup, so getStatement runs
                        // even for tables that turn out to be finished.
                        var request = getStatement(table);
                        var archiveSetup = state.ArchiveSetup.FirstOrDefault(s => s.Archive == table);

                        // Every listed table must have an entry in state.ArchiveSetup. A missing
                        // one raises an exception that the catch below records and wraps like any
                        // other failure.
                        if (archiveSetup == null)
                        {
                            throw new DQPlugInException("archiveSetup is <null>");
                        }

                        // Tables already marked finished are skipped and add no rows.
                        if (archiveSetup.IsFinished)
                        {
                            continue;
                        }

                        // The command joins the manager's existing connection and current
                        // transaction, so it sees the same uncommitted data as other work in that
                        // transaction; the connection is neither opened nor closed here.
                        using (var sqlCommand = new SqlCommand(request, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                        {
                            // The timeout is ten minutes, in seconds, since one batch scans a
                            // window of documents with several joins.
                            sqlCommand.CommandTimeout = 600;
                            // The window is inclusive at both ends and starts just past the
                            // current position. With CurrentDocumentPosition 1000 and PackageSize
                            // 500, @docFrom is 1001 and @docTo is 1500, so up to 500 DOKU_NR
                            // values are checked per table.
                            sqlCommand.Parameters.AddWithValue("@docFrom", (state.CurrentDocumentPosition + 1));
                            sqlCommand.Parameters.AddWithValue("@docTo", (state.CurrentDocumentPosition + state.PackageSize));

                            // The reader is disposed before the next table's command runs, since a
                            // SqlConnection allows only one open reader at a time unless multiple
                            // active result sets are enabled.
                            using (SqlDataReader reader = sqlCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Each row must carry the columns that MapToARPQueryResult
                                    // reads by name; both statement builders select the same
                                    // column list.
                                    var arpQueryResult = MapToARPQueryResult(reader, table);

                                    arpQueryResultList.Add(arpQueryResult);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any failure, including a missing archive setup, is logged and rethrown
                    // wrapped. Rows gathered before the failure are discarded, so a call yields
                    // the rows of all tables or none.
                    DmsRecorder.RecordError(DataBaseAccessModule.ExcuteArpValidationQuery, exc);

                    throw new DQPlugInException(Resources.Exc00001, exc);
                }

                // This line is only reached on success, so the logged count covers all tables of
                // the batch.
                recorderScope.RecordInformation("ARPQueryResultList Count: {0}", arpQueryResultList.Count);
                recorderScope.SetScopeReturnValue(arpQueryResultList);

                return arpQueryResultList;
            }
        }

        /// <summary>
        /// Return the correct statement for the given table.
        /// The is various differences between the various tables.
        /// </summary>
        /// <param name="table">the table name</param>
        /// <returns>the statement text for the query.</returns>
        public string GetArpStatementByTable(string table)
        {
            // The null check keeps a null name from reaching the recorder; the switch below then
            // matches no case.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Performance, DataBaseAccessModule.GetArpStatementByTable, table ?? ""))
            {
                var statement = string.Empty;

                // Problem: Welche Dokumente haben im Ordner bzw. Register und im Dokument eine Bezeichnung, obwohl die IDs null, 0 oder leer sind
                // Problem: Dokumente, deren Bezeichnungen (Bereich/Ordner/Register) nicht mit denen in den Verwaltungstabellen übereinstimmen

                switch (table)
                {
                    // A document is flagged when any of three groups holds. In the first, an ID is
                    // null, 0 or unmatched in the active reference table; for registers this
                    // counts only when the document also carries a register name. In the second, a
                    // name in the document differs from the reference name, with the area compared
                    // against ARP_BEREICH_BEZ_DMS. In the third, the reference links disagree. The
                    // SYSINDEXSTATE < 65000 test sits inside each join condition, so a reference
                    // row at 65000 or above counts as not found and flags its documents.
                    case "I_ARCHIV":
                        {
                            // Prüfung ob die LINK <-> ID Verbindung passt
                            // In den Documenten wird der aber auch der Database Link bezeichnet!!!
                            // Also stimmt der Bezeichnungsvergleich nicht überein!! => also springement zur ID rechnenung
                            // Anmerkung zum Folgenden: || ISNULL(REG.ARP_ORDNER_LINK, -1) != ISNULL(ORD.ARP_ORDNER_ID, -1) 
                            // ist ebenfalls falsch, ganz normal ist der Link leer und das Register muss nicht einen Link zur übergeordneten Regiuster-Gruppe (Ordner) haben.

                            statement = @"SELECT 
                                A.XXSYSID, A.XHDOC, A.UNIQUE_DOK_ID, A.DOKU_NR, A.ARP_BEREICH_BEZ, A.ARP_BEREICH_ID, A.ARP_ORDNER_BEZ, A.ARP_ORDNER_ID, 
                                A.ARP_REGISTER_BEZ, A.ARP_REGISTER_ID, A.ARP_FACH_BEZ, A.MANDANT_NR, A.MANDANT_BEZ 
                                --,REG.*, ORD.*, BER.*
                            FROM I_ARCHIV AS A 
                            LEFT OUTER JOIN N_ARP_REGISTER AS REG
                                  ON A.ARP_REGISTER_ID = REG.ARP_REGISTER_ID 
                                        AND REG.SYSINDEXSTATE < 65000
                            LEFT OUTER JOIN N_ARP_ORDNER AS ORD
                                  ON A.ARP_ORDNER_ID = ORD.ARP_ORDNER_ID
                                        AND ORD.SYSINDEXSTATE < 65000
                            LEFT OUTER JOIN N_ARP_BEREICH AS BER
                                  ON A.ARP_BEREICH_ID = BER.ARP_BEREICH_ID
                                        AND BER.SYSINDEXSTATE < 65000
      
                            WHERE       A.SYSINDEXSTATE < 65000
                                  --AND A.ARP_REGISTER_BEZ IS NOT NULL 
                                  AND 
                                  (
                                        (
                                              ((REG.ARP_REGISTER_ID IS NULL OR ISNULL(A.ARP_REGISTER_ID, 0) = 0 OR A.ARP_REGISTER_ID = '') 
                                                AND ISNULL(A.ARP_REGISTER_BEZ, '') <> '')
                                              OR 
                                                (ORD.ARP_ORDNER_ID IS NULL OR ISNULL(A.ARP_ORDNER_ID, 0) = 0 OR A.ARP_ORDNER_ID = '') 
                                              OR (BER.ARP_BEREICH_ID IS NULL OR ISNULL(A.ARP_BEREICH_ID, 0) = 0 OR A.ARP_BEREICH_ID = '')
                                        )
                                        OR
                                        (
                                              ISNULL(A.ARP_REGISTER_BEZ, '') != ISNULL(REG.ARP_REGISTER_BEZ, '')
                                              OR 
                                                ISNULL(A.ARP_ORDNER_BEZ, '') != ISNULL(ORD.ARP_ORDNER_BEZ, '')
                                              OR ISNULL(A.ARP_BEREICH_BEZ, '') != ISNULL(BER.ARP_BEREICH_BEZ_DMS, '')
                                        )
                                        OR
                                        (
                                              -- Prüfung ob die LINK <-> ID Verbindung passt
                                              ISNULL(BER.ARP_BEREICH_ID, -1) != ISNULL(ORD.ARP_BEREICH_LINK, -1)
                                              OR ORD.ARP_ORDNER_ID != ISNULL(REG.ARP_ORDNER_LINK, ORD.ARP_ORDNER_ID)
                                        )
                                  ) 
                                  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo 
                                  ";

                            break;
                        }

                    // This branch uses the same joins, window and link checks as I_ARCHIV, but the
                    // register ID and register name tests are commented out, so a document is
                    // flagged only for folder or area problems or broken links. In the link
                    // checks, -1 replaces null. Area 3 with a folder whose ARP_BEREICH_LINK is
                    // null gives 3 != -1 and is flagged. A register whose ARP_ORDNER_LINK is null
                    // falls back to the folder's own ID and so always matches.
                    case "I_KAMMER":
                        {
                            // Prüfung ob die LINK <-> ID Verbindung passt
                            // In den Documenten wird der aber auch der Database Link bezeichnet!!!
                            // Also stimmt der Bezeichnungsvergleich nicht überein!! => also springement zur ID rechnenung
                            // Anmerkung zum Folgenden: || ISNULL(REG.ARP_ORDNER_LINK, -1) != ISNULL(ORD.ARP_ORDNER_ID, -1) 
                            // ist ebenfalls falsch, ganz normal ist der Link leer und das Register muss nicht einen Link zur übergeordneten Regiuster-Gruppe (Ordner) haben.

                            statement = @"SELECT 
                                A.XXSYSID, A.XHDOC, A.UNIQUE_DOK_ID, A.DOKU_NR, A.ARP_BEREICH_BEZ, A.ARP_BEREICH_ID, A.ARP_ORDNER_BEZ, A.ARP_ORDNER_ID, 
                                A.ARP_REGISTER_BEZ, A.ARP_REGISTER_ID, A.ARP_FACH_BEZ, A.MANDANT_NR, A.MANDANT_BEZ 
                                --,REG.*, ORD.*, BER.*
                            FROM I_KAMMER AS A 
                            LEFT OUTER JOIN N_ARP_REGISTER AS REG
                                  ON A.ARP_REGISTER_ID = REG.ARP_REGISTER_ID 
                                        AND REG.SYSINDEXSTATE < 65000
                            LEFT OUTER JOIN N_ARP_ORDNER AS ORD
                                  ON A.ARP_ORDNER_ID = ORD.ARP_ORDNER_ID
                                        AND ORD.SYSINDEXSTATE < 65000
                            LEFT OUTER JOIN N_ARP_BEREICH AS BER
                                  ON A.ARP_BEREICH_ID = BER.ARP_BEREICH_ID
                                        AND BER.SYSINDEXSTATE < 65000
      
                            WHERE       A.SYSINDEXSTATE < 65000
                                  --AND A.ARP_REGISTER_BEZ IS NOT NULL 
                                  AND 
                                  (
                                        (
                                              --(REG.ARP_REGISTER_ID IS NULL OR ISNULL(A.ARP_REGISTER_ID, 0) = 0 OR A.ARP_REGISTER_ID = '') 
                                              --OR 
                                                (ORD.ARP_ORDNER_ID IS NULL OR ISNULL(A.ARP_ORDNER_ID, 0) = 0 OR A.ARP_ORDNER_ID = '') 
                                              OR (BER.ARP_BEREICH_ID IS NULL OR ISNULL(A.ARP_BEREICH_ID, 0) = 0 OR A.ARP_BEREICH_ID = '')
                                        )
                                        OR
                                        (
                                              --ISNULL(A.ARP_REGISTER_BEZ, '') != ISNULL(REG.ARP_REGISTER_BEZ, '')
                                              --OR 
                                                ISNULL(A.ARP_ORDNER_BEZ, '') != ISNULL(ORD.ARP_ORDNER_BEZ, '')
                                              OR ISNULL(A.ARP_BEREICH_BEZ, '') != ISNULL(BER.ARP_BEREICH_BEZ_DMS, '')
                                        )
                                        OR
                                        (
                                              -- Prüfung ob die LINK <-> ID Verbindung passt
                                              ISNULL(BER.ARP_BEREICH_ID, -1) != ISNULL(ORD.ARP_BEREICH_LINK, -1)
                                              OR ORD.ARP_ORDNER_ID != ISNULL(REG.ARP_ORDNER_LINK, ORD.ARP_ORDNER_ID)
                                        )
                                  )     
                                  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo 
                                  ";

                            break;
                        }
                }

                // Both statements end with the DOKU_NR window and trailing whitespace, so the
                // ordering clause can be appended, and rows arrive in ascending DOKU_NR order.
                statement += " ORDER BY DOKU_NR ";

                recorderScope.SetScopeReturnValue(statement);

                return statement;
            }
        }

        /// <summary>
        /// Return the correct statement for the given table.
        /// </summary>
        /// <param name="table">the name of the table</param>
        /// <returns>the statement to get documents with invalid number for ID for the given table.</returns>
        public string GetDocumentsWithInvalidRegistersStatementByTable(string table)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Performance, DataBaseAccessModule.GetDocumentsWithInvalidRegistersStatementByTable, table ?? ""))
            {
                // The name is bracketed as a SQL Server identifier and any closing bracket is
                // doubled. "I_ARCHIV" becomes "[I_ARCHIV]", "a]b" becomes "[a]]b]", and a null
                // table gives "[]".
                var quotedTable = "[" + (table ?? string.Empty).Replace("]", "]]") + "]";
                // The statement selects the same thirteen columns as GetArpStatementByTable for
                // documents whose register name is null, empty or only spaces while their register
                // ID is nonzero and absent from N_ARP_REGISTER. Unlike that statement, no
                // SYSINDEXSTATE filter applies to either side: a register row in any state counts
                // as present, and documents in any state are included.
                var statement = "SELECT XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, ARP_FACH_BEZ, MANDANT_NR, MANDANT_BEZ FROM " + quotedTable + " WHERE LEN (TRIM (ISNULL (ARP_REGISTER_BEZ, N''))) = 0  AND ISNULL (ARP_REGISTER_ID, 0) != 0  AND ARP_REGISTER_ID NOT IN (SELECT ARP_REGISTER_ID FROM N_ARP_REGISTER)  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo ORDER BY DOKU_NR";

                recorderScope.SetScopeReturnValue(statement);

                return statement;
            }
        }

        /// <summary>
        /// Map one DataReader Attribute to the ARP Query Result
        /// </summary>
        /// <param name="reader">The parameter contains all the valid ARP Document Archive Entries</param>
        /// <param name="table">The parameter Contains the Table</param>
        /// <returns>The only current exists entry for our ARP Query</returns>
        private ARPQueryResult MapToARPQueryResult(SqlDataReader reader, string table)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Performance, DataBaseAccessModule.ExcuteArpValidationQuery))
            {

                var arpQueryResult = new ARPQueryResult();

                // Numeric columns go through GetIntValueFromField, so a NULL ID reads as -1 while
                // a stored 0 stays 0, and the two cases remain distinguishable.
                arpQueryResult.XXSysId = GetIntValueFromField(reader["XXSYSID"]);
                // Text columns use ToString, so a SQL NULL, which arrives as DBNull, becomes an
                // empty string rather than null.
                arpQueryResult.XHDoc = reader["XHDOC"].ToString();
                // DdcName comes from the table argument, not from the row, so results from
                // different tables stay distinguishable in the shared list.
                arpQueryResult.DdcName = table;
                arpQueryResult.UniqueDocId = reader["UNIQUE_DOK_ID"].ToString();
                arpQueryResult.DokuNr = GetIntValueFromField(reader["DOKU_NR"]);
                arpQueryResult.BereichBez = reader["ARP_BEREICH_BEZ"].ToString();
                arpQueryResult.BereichId = GetIntValueFromField(reader["ARP_BEREICH_ID"]);
                arpQueryResult.OrdnerBez = reader["ARP_ORDNER_BEZ"].ToString();
                arpQueryResult.OrdnerId = GetIntValueFromField(reader["ARP_ORDNER_ID"]);
                arpQueryResult.RegisterBez = reader["ARP_REGISTER_BEZ"].ToString();
                arpQueryResult.RegisterId = GetIntValueFromField(reader["ARP_REGISTER_ID"]);
                arpQueryResult.MandantBez = reader["MANDANT_BEZ"].ToString();
                arpQueryResult.MandantNr = GetIntValueFromField(reader["MANDANT_NR"]);

                recorderScope.SetScopeReturnValue(arpQueryResult);

                return arpQueryResult;
            }
        }

        /// <summary>
        /// Get the Integer Value from the database field
        /// </summary>
        /// <param name="fieldValue">Any value from a database field</param>
        /// <returns>The current value as Integer</returns>
        private int GetIntValueFromField(object fieldValue)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.Performance, DataBaseAccessModule.GetIntValueFromField))
            {

                // A database NULL arrives as DBNull rather than null; its ToString gives an empty
                // string, which fails the parse below and so also yields -1.
                var fieldValueString = fieldValue == null ? "-1" : fieldValue.ToString();

                // Any text that is not a whole number within Int32 range, such as "12.5" or a
                // value above 2147483647, also becomes -1, so a missing value and an unparsable
                // one look the same to callers.
                if (!int.TryParse(fieldValueString, out int fieldValueInt))
                {
                    fieldValueInt = -1;
                }
                recorderScope.SetScopeReturnValue(fieldValueInt);
                return fieldValueInt;
            }
        }
        #endregion

    }
}
