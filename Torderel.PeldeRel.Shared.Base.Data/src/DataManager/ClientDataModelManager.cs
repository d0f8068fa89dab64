/*
 * Maps client master records to the [dbo].[N_MANDANT] table by handing fixed SQL text to the
 * generic Read, Insert, Update and Delete helpers of BaseDataModelManager. Each call runs inside a
 * DmsRecorder scope for tracing. Filter expressions from callers become a WHERE clause and a
 * parameter set through the base class. QueryOperator does not run a query; it packages the column
 * list, the table and that clause into a DmsDataModelOperations object. Insert and Update stamp
 * SysTimeStamp before writing, in local time by default or in UTC when a marker file named
 * utctime.flg sits beside the assembly, and Update finds its row by SYSROWID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Data manager for clients.
    /// </summary>
    /// <seealso cref="BaseDataModelManager{IClient}" />
    [DmsService(typeof(IClient), Argument = "IClient_DataManager")]
    public sealed class ClientDataModelManager : BaseDataModelManager<IClient>
    {
        /// <summary>
        /// The returned operations object carries the pieces of the query separately: a column list
        /// without the SELECT keyword, a FROM text that includes FROM, the WHERE clause built from
        /// the filters, and its parameters.
        /// </summary>
        public override IDmsDataModelOperations<IClient> QueryOperator(
            params Expression<Func<IClient, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.RunningCode, ClientDataModelManagerModule.QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> parameters;

                // The base class fills both out values from the filter expressions, giving SQL
                // text and a name-to-value set of parameters; only the clause is written to the
                // log, never the values.
                GetWhereClauseFromFilterExpressions(out whereClause, out parameters, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);

                // This column list is kept identical to the one in Read, so both paths return the
                // same columns; the SQL comment line leaves MANDANT_KATEGORIE out of the
                // selection.
                var selectClause = @"[MANDANT_ACL], [MANDANT_BEZ], [MANDANT_GRUPPE], [MANDANT_ID], 
                      --[MANDANT_KATEGORIE],
                      [MANDANT_NR], [MANDANT_ORT], [MANDANT_PLZ], [MANDANT_STEUER], [MANDANT_STR], [MANDANT_VERANTW], 
                      [MANDANT_V_ABSCHLUSS], [MANDANT_V_ANLAGEN], [MANDANT_V_BESCHEID], [MANDANT_V_BW_BER],
                      [MANDANT_V_FIBU], [MANDANT_V_LOHN], [MANDANT_V_NOTARIAT], [MANDANT_V_RECHT_BER], [MANDANT_V_STEUERN],
                      [MANDANT_V_STE_BER], [MANDANT_V_WP], [MANDANT_USTID], [MANDANT_STATUS], 
                      [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID],
                      [MANDANT_UNTERNEHMEN], [MANDANT_NL], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR],
                      [KZL_SG_BEZ], [MANDANT_PARTNER_NR], [MANDANT_PARTNER_NAME], [MANDANT_EMAIL], [MANDANT_FAX],
                      [MANDANT_GUID]";

                var fromClause = @"FROM [dbo].[N_MANDANT]";

                // The as-cast yields null if the base class returned a dictionary that does not
                // also implement IReadOnlyDictionary; Dictionary<string, object> implements both,
                // so a plain dictionary passes through unchanged.
                var dataModelOperation = new DmsDataModelOperations<IClient>(this, selectClause, fromClause, whereClause,
                    parameters as IReadOnlyDictionary<string, object>);

                scope.RecordInformation("operator-carrier CREATED!");
                return dataModelOperation;
            }
        }

        public override IEnumerable<IClient> Read(params Expression<Func<IClient, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.RunningCode, ClientDataModelManagerModule.Read))
            {
                // The full SELECT ... FROM text has no WHERE part, and the filters travel
                // separately to the base Read. The null-conditional ToArray passes null on when
                // the params array itself is null, and otherwise passes a copy of it.
                var result =
                    Read(@"SELECT [MANDANT_ACL], [MANDANT_BEZ], [MANDANT_GRUPPE], [MANDANT_ID], 
                        --[MANDANT_KATEGORIE],
                        [MANDANT_NR], [MANDANT_ORT], [MANDANT_PLZ], [MANDANT_STEUER], [MANDANT_STR], [MANDANT_VERANTW], 
                        [MANDANT_V_ABSCHLUSS], [MANDANT_V_ANLAGEN], [MANDANT_V_BESCHEID], [MANDANT_V_BW_BER],
                        [MANDANT_V_FIBU], [MANDANT_V_LOHN], [MANDANT_V_NOTARIAT], [MANDANT_V_RECHT_BER], [MANDANT_V_STEUERN],
                        [MANDANT_V_STE_BER], [MANDANT_V_WP], [MANDANT_USTID], [MANDANT_STATUS], 
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID],
                        [MANDANT_UNTERNEHMEN], [MANDANT_NL], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR],
                        [KZL_SG_BEZ], [MANDANT_PARTNER_NR], [MANDANT_PARTNER_NAME], [MANDANT_EMAIL], [MANDANT_FAX],
                        [MANDANT_GUID]
                    FROM [dbo].[N_MANDANT]", filterExpressions?.ToArray());

                // The number of clients found is recorded as the scope's return value.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        public override void Insert(IClient client)
        {
            using (DmsRecorder.RecordScope(Reasons.RunningCode, ClientDataModelManagerModule.Insert))
            {
                // The new row id is set on the client before the SQL runs, because the batch binds
                // it as @SYSROWID together with the other client values.
                client.SysRowId = GetNewSysRowId();
                // The stamp is local time with milliseconds removed; when the marker file exists
                // it is overwritten with UTC, so exactly one of the two values is stored.
                client.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // The marker file is checked on every insert. GetAssemblyPath returns an empty
                // string when the location cannot be resolved, so this check does not throw
                // because of that.
                if (File.Exists(Path.Combine(GetAssemblyPath(), "utctime.flg")))
                {
                    client.SysTimeStamp = DateTime.UtcNow.TrimMilliseconds();
                }

                // When @MANDANT_ID is null, the batch asks fn_dms_GenerateId for an id seeded by
                // newid() and keeps asking until no N_MANDANT row uses it; an id that is supplied
                // is inserted as it is. MANDANT_PARTNER_ID is always written as 0. The final
                // SELECT returns the id that was actually used, which Insert receives as its
                // result.
                var returnValue = Insert(@"
                    DECLARE @NEW_ID varchar(10);
                    SET @NEW_ID = @MANDANT_ID;
                    IF @NEW_ID is NULL
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        WHILE(EXISTS(SELECT 1 FROM [dbo].[N_MANDANT] WHERE [MANDANT_ID] = @NEW_ID))
                        BEGIN
                            SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        END;
                    END;

                    INSERT INTO [dbo].[N_MANDANT]
                        ([MANDANT_ID], 
                        [MANDANT_ACL], [MANDANT_BEZ], [MANDANT_GRUPPE], 
                        --[MANDANT_KATEGORIE],
                        [MANDANT_NR], [MANDANT_ORT], [MANDANT_PLZ], [MANDANT_STEUER], [MANDANT_STR], [MANDANT_VERANTW],
                        [MANDANT_V_ABSCHLUSS], [MANDANT_V_ANLAGEN], [MANDANT_V_BESCHEID], [MANDANT_V_BW_BER],
                        [MANDANT_V_FIBU], [MANDANT_V_LOHN], [MANDANT_V_NOTARIAT], [MANDANT_V_RECHT_BER], [MANDANT_V_STEUERN],
                        [MANDANT_V_STE_BER], [MANDANT_V_WP], 
                        [MANDANT_USTID], 
                        [MANDANT_STATUS],
                        [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSTIMESTAMP],
                        [MANDANT_UNTERNEHMEN], [MANDANT_NL], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR], [KZL_SG_BEZ],
                        [MANDANT_PARTNER_ID], [MANDANT_PARTNER_NR], [MANDANT_PARTNER_NAME], [MANDANT_EMAIL], [MANDANT_FAX],
                        [SYSROWID], [MANDANT_GUID])
                    VALUES
                        (@NEW_ID, 
                        @MANDANT_ACL, @MANDANT_BEZ, @MANDANT_GRUPPE,
                        --@MANDANT_KATEGORIE,
                        @MANDANT_NR, 
                        @MANDANT_ORT, @MANDANT_PLZ, @MANDANT_STEUER, @MANDANT_STR, @MANDANT_VERANTW,
                        @MANDANT_V_ABSCHLUSS, @MANDANT_V_ANLAGEN, @MANDANT_V_BESCHEID, @MANDANT_V_BW_BER,
                        @MANDANT_V_FIBU, @MANDANT_V_LOHN, @MANDANT_V_NOTARIAT, @MANDANT_V_RECHT_BER, @MANDANT_V_STEUERN,
                        @MANDANT_V_STE_BER, @MANDANT_V_WP,
                        @MANDANT_USTID,
                        @MANDANT_STATUS, 
                        @SYSMODIFYUSER, @SYSINDEXSTATE,  @SYSTIMESTAMP, 
                        @MANDANT_UNTERNEHMEN, @MANDANT_NL, @KZL_UNT_ID, @KZL_UNT_NR, @KZL_NL_ID, @KZL_NL_NR, @KZL_SG_ID, @KZL_SG_NR, @KZL_SG_BEZ, 
                        0, @MANDANT_PARTNER_NR, @MANDANT_PARTNER_NAME, @MANDANT_EMAIL, @MANDANT_FAX, 
                        @SYSROWID, @MANDANT_GUID);

                    SELECT @NEW_ID;", client);

                // The id chosen by the batch goes back onto the client, so a caller that left the
                // id empty sees the generated value.
                client.Identifier = returnValue.ToString();
            }
        }

        public override void Update(IClient client)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.RunningCode, ClientDataModelManagerModule.Update))
            {
                // The same stamping rule as Insert applies: local time without milliseconds,
                // replaced by UTC when utctime.flg exists next to the assembly.
                client.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                if (File.Exists(Path.Combine(GetAssemblyPath(), "utctime.flg")))
                {
                    client.SysTimeStamp = DateTime.UtcNow.TrimMilliseconds();
                }

                // The row is matched by SYSROWID, which is not in the SET list and stays fixed, so
                // MANDANT_ID itself can be changed here. MANDANT_PARTNER_ID is reset to 0 on every
                // update. The affected row count is only recorded, so an update that matches no
                // row (count 0) raises nothing here.
                var rowsAffected = Update(@"UPDATE [dbo].[N_MANDANT]
                    SET [MANDANT_ACL] = @MANDANT_ACL, [MANDANT_BEZ] = @MANDANT_BEZ, [MANDANT_GRUPPE] = @MANDANT_GRUPPE, 
                        [MANDANT_ID] = @MANDANT_ID, 
                        --[MANDANT_KATEGORIE] = @MANDANT_KATEGORIE,
                        [MANDANT_NR] = @MANDANT_NR, [MANDANT_ORT] = @MANDANT_ORT, [MANDANT_PLZ] = @MANDANT_PLZ, [MANDANT_STEUER] = @MANDANT_STEUER,
                        [MANDANT_STR] = @MANDANT_STR, [MANDANT_VERANTW] = @MANDANT_VERANTW,
                        [MANDANT_V_ABSCHLUSS] = @MANDANT_V_ABSCHLUSS, [MANDANT_V_ANLAGEN] = @MANDANT_V_ANLAGEN, [MANDANT_V_BESCHEID] = @MANDANT_V_BESCHEID, [MANDANT_V_BW_BER] = @MANDANT_V_BW_BER,
                        [MANDANT_V_FIBU] = @MANDANT_V_FIBU, [MANDANT_V_LOHN] = @MANDANT_V_LOHN, [MANDANT_V_NOTARIAT] = @MANDANT_V_NOTARIAT, [MANDANT_V_RECHT_BER] = @MANDANT_V_RECHT_BER, [MANDANT_V_STEUERN] = @MANDANT_V_STEUERN,
                        [MANDANT_V_STE_BER] = @MANDANT_V_STE_BER, [MANDANT_V_WP] = @MANDANT_V_WP,
                        [MANDANT_USTID] = @MANDANT_USTID,
                        [MANDANT_STATUS] = @MANDANT_STATUS, 
                        [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSTIMESTAMP] = @SYSTIMESTAMP, 
                        [MANDANT_UNTERNEHMEN] = @MANDANT_UNTERNEHMEN, [MANDANT_NL] = @MANDANT_NL,
                        [KZL_UNT_ID] = @KZL_UNT_ID, [KZL_UNT_NR] = @KZL_UNT_NR, [KZL_NL_ID] = @KZL_NL_ID, [KZL_NL_NR] = @KZL_NL_NR,
                        [KZL_SG_ID] = @KZL_SG_ID, [KZL_SG_NR] = @KZL_SG_NR, [KZL_SG_BEZ] = @KZL_SG_BEZ,
                        [MANDANT_PARTNER_ID] = 0, [MANDANT_PARTNER_NR] = @MANDANT_PARTNER_NR, [MANDANT_PARTNER_NAME] = @MANDANT_PARTNER_NAME,
                        [MANDANT_EMAIL] = @MANDANT_EMAIL, [MANDANT_FAX] = @MANDANT_FAX,
                        [MANDANT_GUID] = @MANDANT_GUID
                    WHERE [SYSROWID] = @SYSROWID;", client);

                scope.SetScopeReturnValue(rowsAffected);
            }
        }

        public override int Delete(Expression<Func<IClient, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.RunningCode, ClientDataModelManagerModule.Delete))
            {
                // The base Delete receives the bare DELETE statement and the filter separately;
                // the number of rows removed is both recorded and returned.
                var rowsAffected = Delete(@"DELETE FROM [dbo].[N_MANDANT]", filterExpression);
                scope.SetScopeReturnValue(rowsAffected);
                return rowsAffected;
            }
        }

        /// <summary>
        /// Finds the folder of this assembly from its CodeBase URI. Unescaping the URI path turns
        /// escapes such as %20 back into spaces before the directory part is taken.
        /// </summary>
        private string GetAssemblyPath()
        {
            try
            {
                var codeBase = Assembly.GetExecutingAssembly().CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uri.Path);

                return Path.GetDirectoryName(path);
            }
            catch
            {
                // Any failure gives an empty string instead of an exception, so the timestamp step
                // in Insert and Update does not fail because of it.
                return string.Empty;
            }
        }
    }
}
