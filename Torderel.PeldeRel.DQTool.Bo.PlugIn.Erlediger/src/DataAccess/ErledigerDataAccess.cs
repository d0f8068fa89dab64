/*
 * Finds documents with a problem completed-by name (ERLEDIGUNG_BEZ) in a given document table and
 * returns each hit as a dictionary of column name to string. It also builds the list of active
 * user long names for the manual cleansing drop-down. The three check queries all pass their SQL
 * to Read, which runs it on the connection and transaction of the data model connection manager.
 * Read limits each query to the current package of document numbers from the plug-in status. Both
 * services are fetched from the WorkItem on first use and kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.DataAccess;

internal class ErledigerDataAccess
{
    private WorkItem WorkItem { get; }
    private IDmsDataModelConnectionManager _dataModelConnectionManager;

    /// <summary>
    /// Looked up from the WorkItem's services only on first access, then reused by every later
    /// Read.
    /// </summary>
    private IDmsDataModelConnectionManager DataModelConnectionManager =>
        _dataModelConnectionManager ??= WorkItem.Services.Get<IDmsDataModelConnectionManager>();

    private IDQToolUserManager _userManager;

    /// <summary>
    /// Looked up lazily in the same way as the connection manager; only ReadUserNames uses it.
    /// </summary>
    private IDQToolUserManager UserManager => _userManager ??= WorkItem.Services.Get<IDQToolUserManager>();

    public ErledigerDataAccess(WorkItem worktItem)
    {
        WorkItem = worktItem;
    }

    private const string COL_ERLEDIGER = "ERLEDIGUNG_BEZ";

    /// <summary>
    /// Returns a DataSet with one table named Result that holds a single column named after
    /// property. Rows are filled only when property is ERLEDIGUNG_BEZ, one per user from the user
    /// manager's filtered active users, carrying the user's long name. Any other property yields
    /// the same table with no rows.
    /// </summary>
    internal DataSet ReadUserNames(string property)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.ReadUserNames, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            var ds = new DataSet();
            ds.Tables.Add("Result");
            ds.Tables[0].Columns.Add(property);
            if (property != COL_ERLEDIGER)
            {
                return ds;
            }

            foreach (var user in UserManager.GetFiltedredActiveUsers())
            {
                // Null entries in the user list are skipped rather than turned into empty rows.
                if (user == null)
                {
                    continue;
                }

                var row = ds.Tables[0].NewRow();
                row[property] = user.LongName;
                ds.Tables[0].Rows.Add(row);
            }
            recorderScope.SetScopeReturnValue(ds);
            return ds;
        }
    }

    /// <summary>
    /// Finds documents in the current package whose ERLEDIGUNG_BEZ matches a user long name held by
    /// more than one user-schema entry.
    /// </summary>
    internal IList<IDictionary<string, string>> ReadErledigerSzenarioOne(string tableName, DQToolPlugInStatus state)
    {

        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.ReadErledigerSzenario, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            // The second CTE counts XSUSR_SCHEMA entries per LANGNAME, leaving out the listed
            // names; only 'ZZ%' uses the % wildcard. The inner join drops documents whose name has
            // no counted entry, and Anzahl > 1 keeps only shared names, so ISUNIQUE is always 0 in
            // the result. Example: a name held by three entries gives Anzahl 3 and is returned,
            // while a name held once is not. tableName is inserted into the text as given.
            var command = new string[]
            {
                "WITH query_cte AS",
                "(",
                " SELECT XXSYSID, XHDOC, DOKU_NR, UNIQUE_DOK_ID, ERLEDIGUNG_BEZ, ERSTELLER_BEZ, USER_MODIFYUSER, SYSINDEXSTATE",
                "   FROM " + tableName ,
                "),",
                "xsusercount_cte AS",
                "(",
                " SELECT LANGNAME, Count(ID) As Anzahl",
                "   FROM XSUSR_SCHEMA",
                "   WHERE (",
                "     LANGNAME NOT LIKE 'ZZ%' AND",
                "     LANGNAME NOT LIKE 'WfBusinessRuleServer' AND",
                "     LANGNAME NOT LIKE 'DfEngine' AND",
                "     LANGNAME NOT LIKE 'Cloudinstall' AND",
                "     LANGNAME NOT LIKE 'OCR' AND",
                "     LANGNAME NOT LIKE 'Administrator' AND",
                "     LANGNAME NOT LIKE 'adminst' AND",
                "     LANGNAME NOT LIKE 'TORDERELEma_Admin' AND",
                "     LANGNAME NOT LIKE 'Chef' AND",
                "     LANGNAME NOT LIKE 'Sekr' AND",
                "     LANGNAME NOT LIKE 'RA' AND",
                "     LANGNAME NOT LIKE 'SB' AND",
                "     LANGNAME NOT LIKE 'EMA'",
                "   ) GROUP BY LANGNAME",
                ")",
                "SELECT XXSYSID, XHDOC, DOKU_NR, UNIQUE_DOK_ID, ERLEDIGUNG_BEZ, ERSTELLER_BEZ, USER_MODIFYUSER, Anzahl, CASE (Anzahl) WHEN 1 THEN 1 ELSE 0 END AS ISUNIQUE",
                " FROM query_cte AS Q INNER JOIN xsusercount_cte AS XSU ON (Q.ERLEDIGUNG_BEZ = XSU.LANGNAME)",
                " WHERE DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",
                "   AND Anzahl > 1",
                "   AND Q.SYSINDEXSTATE < 65000;"
            };
            var result = Read(string.Join("\n", command), tableName, state);
            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }

    /// <summary>
    /// Returns documents in the current package whose ERLEDIGUNG_BEZ is NULL, an empty string or
    /// '0'.
    /// </summary>
    internal IList<IDictionary<string, string>> ReadErledigerBezEmpty(string tableName, DQToolPlugInStatus state)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.ReadErledigerBothClean, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            // NULLIF turns '0' into NULL and ISNULL turns NULL into '', so all three cases compare
            // equal to ''. Example: '0' becomes NULL, then '', and the row is returned; 'X' stays
            // 'X' and is not returned.
            var command = new string[]
            {
                "SELECT XXSYSID, XHDOC, DOKU_NR, UNIQUE_DOK_ID, ERLEDIGUNG_BEZ, ERSTELLER_BEZ, USER_MODIFYUSER",
                "  FROM " + tableName + " WHERE ISNULL(NULLIF(ERLEDIGUNG_BEZ, '0'), '') = ''",
                "   AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",
                "   AND SYSINDEXSTATE < 65000;"
            };
            var result = Read(string.Join("\n", command), tableName, state);
            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }

    /// <summary>
    /// Returns documents in the current package whose ERLEDIGUNG_BEZ matches no LANGNAME among
    /// user-schema entries with SYSINDEXSTATE below 65000.
    /// </summary>
    internal IList<IDictionary<string, string>> ReadErledigerNotInXsUsrSchema(string tableName, DQToolPlugInStatus state)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.ReadErledigerNotInXsUsrSchema, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            // The subquery drops NULL LANGNAMEs because a NULL in a NOT IN list makes the
            // comparison unknown for every row, and then nothing is returned. Documents whose own
            // ERLEDIGUNG_BEZ is NULL are not returned here either; ReadErledigerBezEmpty matches
            // those.
            var command = new string[]
            {
                "select  XXSYSID, XHDOC, DOKU_NR, UNIQUE_DOK_ID, ERLEDIGUNG_BEZ, ERSTELLER_BEZ, USER_MODIFYUSER, SYSINDEXSTATE",
                "  from " + tableName,
                "   where ERLEDIGUNG_BEZ not in (select LANGNAME from XSUSR_SCHEMA where SYSINDEXSTATE < 65000 and LANGNAME is not null)",
                "     and DOKU_NR >= @docFrom and DOKU_NR <= @docTo and SYSINDEXSTATE < 65000;"
            };
            var result = Read(string.Join("\n", command), tableName, state);
            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }

    internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.Read, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            IList<IDictionary<string, string>> result = new List<IDictionary<string, string>>();
            try
            {
                using (var command = new SqlCommand(sqlCommand, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                {
                    // Allows up to 600 seconds per query instead of the ADO.NET default of 30.
                    command.CommandTimeout = 600;
                    // The window is inclusive at both ends and starts just after the current
                    // position. Example: position 1000 and package size 500 give DOKU_NR 1001 to
                    // 1500.
                    command.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                    command.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(this.MapFromDataRecord(reader, ddcName));
                        }
                    }
                }
                recorderScope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(ErledigerDataAccessModule.Read, ex);
                throw new DQPlugInException(Resources.Exc00001, ex);
            }
        }
    }

    /// <summary>
    /// Builds one dictionary per row, keyed by column name, with every value as a string. Column
    /// names must be distinct and none may be DDCNAME, since Dictionary.Add throws on a duplicate
    /// key.
    /// </summary>
    private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataAccessModule.MapFromDataRecord, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            IDictionary<string, string> result = new Dictionary<string, string>();
            for (var i = 0; i < reader.FieldCount; i++)
            {
                var value = reader.GetValue(i);
                var valueString = string.Empty;
                // SQL NULL arrives as DBNull.Value, whose ToString is an empty string, so NULL
                // columns map to ''.
                if (value != null)
                {
                    valueString = value.ToString();
                }
                result.Add(reader.GetName(i), valueString);
            }
            // DDCNAME carries the source table name so that MapStandardFields can set the result's
            // DDCName.
            result.Add("DDCNAME", archive);

            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }
}
