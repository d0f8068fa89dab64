/*
 * Finds documents in the I_KAMMER table whose UNIQUE_DOK_ID is shared with another active row, is
 * empty or null, or is not in the 8-4-4-4-12 hex form, and pairs each one with a newly generated
 * ID read from the database. Each public query method gets its SQL from a private statement
 * builder and runs it on the connection and transaction of a connection manager that is looked up
 * lazily from the work item. Every row is mapped through MapToDocResult and then tagged with an
 * issue key. All three queries return the list shape that UIDPrinciples.CreateValidationItems
 * takes, and every method runs inside a recorder scope that logs entry and return value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.Data
{
    public class UIDDataAccess
    {
        /// <summary>
        /// Cached manager; stays null until the DataModelConnectionManager getter first runs.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        private WorkItem WorkItem { get; set; }

        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // Looked up in WorkItem.Services on first access and reused afterwards, so
                // WorkItem must be set and must offer the service before any query runs; if the
                // lookup returns null it is tried again on the next access.
                if (_dataModelConnectionManager == null)
                {
                    _dataModelConnectionManager =
                        WorkItem.Services.Get<IDmsDataModelConnectionManager>();
                }
                return _dataModelConnectionManager;
            }
        }

        /// <summary>
        /// Stores the work item only; no service lookup or database access happens until a query
        /// method is called.
        /// </summary>
        public UIDDataAccess(WorkItem workItm)
        {
            WorkItem = workItm;
        }
    
        /// <summary>
        /// Returns every active row whose ID occurs more than once among rows with SYSINDEXSTATE
        /// below 65000, so each member of a duplicate group gets its own pair and its own proposed
        /// ID. Any failure while querying or mapping is recorded and rethrown as DQPlugInException,
        /// with the original exception inside it.
        /// </summary>
        public List<KeyValuePair<DQToolDocumentResult, string>> ExecuteMultipleUidQuery()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.ExecuteMultipleUidQuery, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var issueDocuments = new List<KeyValuePair<DQToolDocumentResult, string>>();

            try
            {
                // The command gets the handler's transaction as well as its connection, because
                // ADO.NET refuses to run a command on a connection with a pending local
                // transaction unless that transaction is set on the command.
                using (var kammerCommand = new SqlCommand(GetMultipleUidStatement(),
                           DataModelConnectionManager.GetConnectionHandler().SqlConnection,
                           DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                {
                    // The value is in seconds, so the query may run up to ten minutes before
                    // SqlClient aborts it, against the 30-second default.
                    kammerCommand.CommandTimeout = 600;
                    using (var kammerReader = kammerCommand.ExecuteReader(CommandBehavior.Default))
                    {
                        while (kammerReader.Read())
                        {
                            var docResult = MapToDocResult(kammerReader, "I_KAMMER");
                            // The issue key joins the resource prefix, the document number and
                            // XXSysId with underscores; for XXSysId 42 it ends in "_42", and an
                            // XXSYSID that cannot be parsed gives "_-1".
                            docResult.IssueKeys.Add(Resource.IssueKeyMultipleUID + "_" + docResult.DocumentNumber + "_" +
                                                    docResult.XXSysId);

                            // NewUid comes from the scalar subquery in the statement and is
                            // upper-cased here, so the proposed ID always has one letter case; a
                            // database NULL would become an empty string.
                            issueDocuments.Add(new KeyValuePair<DQToolDocumentResult, string>(docResult, kammerReader["NewUid"].ToString().ToUpper()));
                        }
                    }
                }

                scope.SetScopeReturnValue(issueDocuments);
                return issueDocuments;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBaseAccessModule.ExecuteMultipleUidQuery, ex);
                throw new DQPlugInException(Resource.EXC00001, ex);
            }
        }
        
        /// <summary>
        /// Same flow as ExecuteMultipleUidQuery, but it selects rows whose ID is empty or null and
        /// tags them with the empty-ID issue key.
        /// </summary>
        public List<KeyValuePair<DQToolDocumentResult, string>> ExecuteEmptyOrNullUidQuery()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.ExecuteNullOrEmptyUidQuery, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var issueDocuments = new List<KeyValuePair<DQToolDocumentResult, string>>();

            try
            {
                using (var kammerCommand = new SqlCommand(GetEmptyOrNullUidStatement(),
                           DataModelConnectionManager.GetConnectionHandler().SqlConnection,
                           DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                {
                    kammerCommand.CommandTimeout = 600;
                    using (var kammerReader = kammerCommand.ExecuteReader(CommandBehavior.Default))
                    {
                        while (kammerReader.Read())
                        {
                            var docResult = MapToDocResult(kammerReader, "I_KAMMER");
                            docResult.IssueKeys.Add(Resource.IssueKeyEmptyUID + "_" + docResult.DocumentNumber + "_" +
                                                    docResult.XXSysId);

                            issueDocuments.Add(new KeyValuePair<DQToolDocumentResult, string>(docResult, kammerReader["NewUid"].ToString().ToUpper()));
                        }
                    }
                }
                scope.SetScopeReturnValue(issueDocuments);
                return issueDocuments;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBaseAccessModule.ExecuteNullOrEmptyUidQuery, ex);
                throw new DQPlugInException(Resource.EXC00001, ex);
            }
        }
        
        /// <summary>
        /// Same flow for IDs that fail the hex pattern built in GetUidNotCorrectStatement, tagged
        /// with the incorrect-format issue key.
        /// </summary>
        public List<KeyValuePair<DQToolDocumentResult, string>> ExecuteUidNotCorrectQuery()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.ExecuteUidNotCorrectQuery, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var issueDocuments = new List<KeyValuePair<DQToolDocumentResult, string>>();

            try
            {
                using (var kammerCommand = new SqlCommand(GetUidNotCorrectStatement(),
                           DataModelConnectionManager.GetConnectionHandler().SqlConnection,
                           DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                {
                    kammerCommand.CommandTimeout = 600;
                    using (var kammerReader = kammerCommand.ExecuteReader(CommandBehavior.Default))
                    {
                        while (kammerReader.Read())
                        {
                            var docResult = MapToDocResult(kammerReader, "I_KAMMER");
                            docResult.IssueKeys.Add(Resource.IssueKeyIncorrectFormatedUID + "_" +
                                                    docResult.DocumentNumber + "_" + docResult.XXSysId);

                            issueDocuments.Add(new KeyValuePair<DQToolDocumentResult, string>(docResult, kammerReader["NewUid"].ToString().ToUpper()));
                        }
                    }
                }
                scope.SetScopeReturnValue(issueDocuments);
                return issueDocuments;

            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBaseAccessModule.ExecuteUidNotCorrectQuery, ex);
                throw new DQPlugInException(Resource.EXC00001, ex);
            }
        }
        
        /// <summary>
        /// The inner SELECT groups active rows by ID and keeps the IDs that occur more than once.
        /// COUNT ignores NULL, so the NULL group never qualifies. The outer query keeps only the
        /// active rows whose ID is in that set. Rows with a SYSINDEXSTATE of 65000 or more are left
        /// out on both levels.
        /// </summary>
        private string GetMultipleUidStatement()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.GetMultipleUidStatementByTable, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var statement = 
                @"SELECT K.XXSYSID, K.UNIQUE_DOK_ID, K.DOKU_NR AS NUMMER, K.ARP_BEREICH_BEZ, K.ARP_ORDNER_BEZ,
                                        K.ARP_REGISTER_BEZ, K.MANDANT_NR, K.MANDANT_BEZ, K.XHDOC, (SELECT new_id from TORDEREL.v_dms_GetNewGUID) as NewUid 
                                    FROM I_KAMMER AS K
                                    WHERE ((NOT K.UNIQUE_DOK_ID IS NULL) AND K.UNIQUE_DOK_ID != '') 
                                        AND K.SYSINDEXSTATE < 65000 
                                        AND K.UNIQUE_DOK_ID 
                                            IN (SELECT UNIQUE_DOK_ID FROM I_KAMMER 
                                                WHERE SYSINDEXSTATE < 65000 GROUP BY UNIQUE_DOK_ID HAVING COUNT(UNIQUE_DOK_ID) > 1) "; 
            
            scope.SetScopeReturnValue(statement);
            return statement;
        }
        
        /// <summary>
        /// Matches active rows whose ID is either an empty string or NULL; later steps treat both
        /// cases the same way.
        /// </summary>
        private string GetEmptyOrNullUidStatement()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.GetNullOrEmptyUidStatementByTable, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var statement =
                @"SELECT K.XXSYSID, K.UNIQUE_DOK_ID, K.DOKU_NR AS NUMMER, K.ARP_BEREICH_BEZ, K.ARP_ORDNER_BEZ,
                                      K.ARP_REGISTER_BEZ, K.MANDANT_NR, K.MANDANT_BEZ, K.XHDOC, (SELECT new_id from TORDEREL.v_dms_GetNewGUID) as NewUid 
                                  FROM I_KAMMER AS K
                                  WHERE (K.UNIQUE_DOK_ID = '' OR K.UNIQUE_DOK_ID IS NULL) AND K.SYSINDEXSTATE < 65000";
            
            scope.SetScopeReturnValue(statement);
            return statement;
        }

        /// <summary>
        /// REPLACE turns each '0' of the template into the class [0-9a-fA-F]. The result is a LIKE
        /// pattern of 32 hex digits in groups of 8, 4, 4, 4 and 12 with hyphens between them, in
        /// either letter case. NOT LIKE against NULL is not true, so NULL IDs are not returned
        /// here, but an empty string fails the pattern and is returned.
        /// </summary>
        private string GetUidNotCorrectStatement()
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.GetUidNotCorrectStatementByTable, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var statement =
                @"SELECT K.XXSYSID, K.UNIQUE_DOK_ID, K.DOKU_NR AS NUMMER, K.ARP_BEREICH_BEZ, K.ARP_ORDNER_BEZ,
                                      K.ARP_REGISTER_BEZ, K.MANDANT_NR, K.MANDANT_BEZ, K.XHDOC, (SELECT new_id from TORDEREL.v_dms_GetNewGUID) as NewUid
                                  FROM I_KAMMER AS K
                                  WHERE K.UNIQUE_DOK_ID NOT LIKE REPLACE('00000000-0000-0000-0000-000000000000', '0', '[0-9a-fA-F]') AND K.SYSINDEXSTATE < 65000";
            
            scope.SetScopeReturnValue(statement);
            return statement;
        }

        /// <summary>
        /// Maps the fields of the SqlReader to the Properties of a DocumentResult.
        /// </summary>
        /// <param name="reader">SqlDataReader with values of a table.</param>
        /// <param name="table">Table name to be mapped</param>
        /// <returns>The DqToolDocumentResult containing the data of the table.</returns>
        private DQToolDocumentResult MapToDocResult(SqlDataReader reader, string table)
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.MapToDocResult, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);

            var result = new DQToolDocumentResult();
            // XXSYSID and NUMMER (DOKU_NR) go through GetIntValueFromField, so a NULL or non-numeric
            // value becomes -1 instead of throwing.
            result.XXSysId = GetIntValueFromField(reader["XXSYSID"]);
            result.DocumentNumber = GetIntValueFromField(reader["NUMMER"]);
            result.XHDoc = reader["XHDOC"].ToString();
            result.DDCName = table;
            // A database NULL is read as DBNull, whose ToString is an empty string, so NULL and
            // empty IDs both arrive here as "".
            result.UniqueDocId = reader["UNIQUE_DOK_ID"].ToString();
            // Resource.PlugInId must hold an integer, or int.Parse throws and the calling query
            // wraps the error in DQPlugInException.
            result.PlugInId = int.Parse(Resource.PlugInId);
            scope.SetScopeReturnValue(result);
            return result;
        }

        /// <summary>
        /// Converts a field value to int with -1 as the fallback: null becomes "-1", DBNull becomes
        /// "" which TryParse rejects, and "123" gives 123.
        /// </summary>
        private int GetIntValueFromField(object fieldValue)
        {
            using var scope = DmsRecorder.RecordScope(
                Reasons.Enter, 
                DataBaseAccessModule.GetIntValueFromField, 
                "",
                "Torderel.PeldeRel.DQTool.PlugIn", 
                this);
            var stringValue = fieldValue == null ? "-1" : fieldValue.ToString();
            if (!int.TryParse(stringValue, out var intVal))
            {
                intVal = -1;
            }

            scope.SetScopeReturnValue(intVal);
            return intVal;
        }
    }
}
