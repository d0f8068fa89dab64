/*
 * Maps case-file records to the [dbo].[N_AKTE] table. Read, Insert, Update and Delete each hand
 * fixed SQL text and a record or filter expressions to the base class method of the same name.
 * QueryOperator works differently: it turns the filters into WHERE text and a parameter set at
 * once and returns an operations object that holds the SQL parts for later use. Every method runs
 * inside a debug scope from DmsRecorder that closes when the method leaves. Read, Update and
 * Delete record their counts on that scope. Insert and Update stamp the record before its fields
 * are sent as statement parameters.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;


namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    //---------------------------------------------------------- class CaseFileDataModelManager -----
    [DmsService(typeof(ICaseFile), Argument = "ICaseFile_DataManager")]
    public sealed class CaseFileDataModelManager : BaseDataModelManager<ICaseFile>
    {
        //------------------------------------------ QueryOperator() ------------------------
        public override IDmsDataModelOperations<ICaseFile> QueryOperator(params Expression<Func<ICaseFile, bool>>[] filterExpressions)
        {
            // The scope is opened first so that building and logging the WHERE clause happen
            // inside it, and the using block disposes it on every exit path, including an
            // exception.
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.CaseFileDataModelManagerModule.QueryOperator))
            {
                // Converts all filter expressions together into one WHERE text and a parameter set
                // that the text refers to. Both come back through out variables and are only
                // logged and passed on here, never run.
                GetWhereClauseFromFilterExpressions(
                    out var whereStatement,
                    out var whereParameters,
                    filterExpressions);
                // Only the WHERE text is written to the scope; the parameter values in
                // whereParameters are not logged.
                scope.RecordInformation("WHERE-clause: " + whereStatement);

                // The first part is a bare column list without the SELECT keyword, while the
                // second part includes FROM. The list names the same 35 columns as Read, so a
                // column change on N_AKTE must be made here, in Read, and in the Insert and Update
                // statements alike.
                var operations = new DmsDataModelOperations<ICaseFile>(this,
                    // SELECT-statement:
                    @"[AUFTRAG_AJ_NR], [MANDANT_ID], [MANDANT_NR], 
	                        [RA_AKTEN_NR], [RA_AZ], [RA_REFERAT], [RA_ROLLE], [RA_RUBRUM], [RA_PROJEKT_NR], [RA_SB], [RA_SB_NR], 
	                        [RA_PARTNER], [RA_PARTNER_NR], [RA_AKTEN_LFD_NR], [RA_AKTEN_JAHR], [RA_AKTEN_STANDORT], [RA_AKTEN_U_STANDORT],
	                        [MANDANT_BEZ], [AUFTRAG_BEZ], [RA_REGISTER_NR], [AKTE_ACL], [RA_AKTE_ABGELEGT], [RA_AKTEN_GUID], [KZL_NL_BEZ], 
	                        [KZL_NL_ID], [KZL_NL_NR], [KZL_UNT_BEZ], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_GUID], [KZL_UNT_GUID],
	                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]",

                    // FROM-statement:
                    "FROM [dbo].[N_AKTE]",

                    // WHERE-statement:
                    whereStatement, whereParameters as IReadOnlyDictionary<string, object>);
                scope.RecordInformation("operator-carrier CREATED!");

                // No query runs in this method; the returned object carries this manager and the
                // SQL parts, and any database work happens later through it.
                return operations;
            }
        }

        //------------------------------------------ Read() ---------------------------------
        public override IEnumerable<ICaseFile> Read(params Expression<Func<ICaseFile, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.CaseFileDataModelManagerModule.Read))
            {
                // The full SELECT text and the filters go to base.Read. ToArray<Expression> widens
                // each typed filter to Expression, which compiles because IEnumerable<T> is
                // covariant. A null filter array stays null through the ?. operator instead of
                // throwing here.
                var list = base.Read(
                    @"
                        SELECT [AUFTRAG_AJ_NR], [MANDANT_ID], [MANDANT_NR], 
	                        [RA_AKTEN_NR], [RA_AZ], [RA_REFERAT], [RA_ROLLE], [RA_RUBRUM], [RA_PROJEKT_NR], [RA_SB], [RA_SB_NR], 
	                        [RA_PARTNER], [RA_PARTNER_NR], [RA_AKTEN_LFD_NR], [RA_AKTEN_JAHR], [RA_AKTEN_STANDORT], [RA_AKTEN_U_STANDORT],
	                        [MANDANT_BEZ], [AUFTRAG_BEZ], [RA_REGISTER_NR], [AKTE_ACL], [RA_AKTE_ABGELEGT], [RA_AKTEN_GUID], [KZL_NL_BEZ], 
	                        [KZL_NL_ID], [KZL_NL_NR], [KZL_UNT_BEZ], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_GUID], [KZL_UNT_GUID],
	                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                          FROM [dbo].[N_AKTE]",
     	                filterExpressions?.ToArray<Expression>());

                // Records the number of rows read as the scope's return value; the list itself is
                // returned unchanged.
                scope.SetScopeReturnValue(list.Count);
                return list;
            }
        }

        //------------------------------------------ Insert() -------------------------------
        public override void Insert(ICaseFile dto)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.CaseFileDataModelManagerModule.Insert))
            {
                // A new SYSROWID from GetNewSysRowId is written onto the caller's object, so after
                // Insert the dto carries the key of the new row, and any SysRowId it held before
                // is overwritten.
                dto.SysRowId = GetNewSysRowId();
                // Both assignments must come before base.Insert, because the statement's @SYSROWID
                // and @SYSTIMESTAMP parameters are filled from dto, the only record handed over.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // Column and parameter lists run in the same order with 35 entries each, and every
                // parameter is named after its column. A column added to one list must go in at
                // the same position in the other.
                base.Insert(@"
                    INSERT INTO [dbo].[N_AKTE]
                            (
                            [AUFTRAG_AJ_NR], [AUFTRAG_BEZ], 
                            [MANDANT_ID], [MANDANT_NR], [MANDANT_BEZ], 
                            [RA_REFERAT], 
                            [RA_ROLLE], 
                            [RA_AZ], [RA_RUBRUM], [RA_REGISTER_NR], [RA_AKTEN_NR], 
                            [RA_AKTEN_LFD_NR], 
                            [RA_PROJEKT_NR], [RA_SB], [RA_SB_NR], 
                            [RA_PARTNER], [RA_PARTNER_NR], 
                            [RA_AKTEN_JAHR], [RA_AKTEN_STANDORT], [RA_AKTEN_U_STANDORT], 
                            [AKTE_ACL], 
                            [RA_AKTE_ABGELEGT], [RA_AKTEN_GUID], 
                            [KZL_NL_BEZ], [KZL_NL_ID], [KZL_NL_NR], [KZL_NL_GUID],
                            [KZL_UNT_BEZ], [KZL_UNT_ID], [KZL_UNT_NR], [KZL_UNT_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (
                            @AUFTRAG_AJ_NR, @AUFTRAG_BEZ, 
                            @MANDANT_ID, @MANDANT_NR, @MANDANT_BEZ, 
                            @RA_REFERAT, 
                            @RA_ROLLE, 
                            @RA_AZ, @RA_RUBRUM, @RA_REGISTER_NR, @RA_AKTEN_NR, 
                            @RA_AKTEN_LFD_NR, 
                            @RA_PROJEKT_NR, @RA_SB, @RA_SB_NR, 
                            @RA_PARTNER, @RA_PARTNER_NR, 
                            @RA_AKTEN_JAHR, @RA_AKTEN_STANDORT, @RA_AKTEN_U_STANDORT, 
                            @AKTE_ACL, 
                            @RA_AKTE_ABGELEGT, @RA_AKTEN_GUID, 
                            @KZL_NL_BEZ, @KZL_NL_ID, @KZL_NL_NR, @KZL_NL_GUID,
                            @KZL_UNT_BEZ, @KZL_UNT_ID, @KZL_UNT_NR, @KZL_UNT_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID
	                    );",
                    dto);
            }
        }

        //------------------------------------------ Update() -------------------------------
        public override void Update(ICaseFile dto)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.CaseFileDataModelManagerModule.Update))
            {
                // Only the timestamp is refreshed. SysRowId is left as the caller set it, because
                // the WHERE clause uses it to find the row to change.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // Every column is overwritten from dto, not just changed fields, so members the
                // caller never filled write whatever they hold to the row. SYSROWID is set to the
                // same value it is matched on, so the key stays the same.
                var recordsAffected = base.Update(
                    @"
                    UPDATE [dbo].[N_AKTE]
                       SET [AUFTRAG_AJ_NR] = @AUFTRAG_AJ_NR, [AUFTRAG_BEZ] = @AUFTRAG_BEZ, 
                            [MANDANT_ID] = @MANDANT_ID, [MANDANT_NR] = @MANDANT_NR, [MANDANT_BEZ] = @MANDANT_BEZ, 
                            [RA_REFERAT] = @RA_REFERAT, 
                            [RA_ROLLE] = @RA_ROLLE, 
	                        [RA_AZ] = @RA_AZ, [RA_RUBRUM] = @RA_RUBRUM, [RA_REGISTER_NR] = @RA_REGISTER_NR, [RA_AKTEN_NR] = @RA_AKTEN_NR, 
                            [RA_AKTEN_LFD_NR] = @RA_AKTEN_LFD_NR, 
                            [RA_PROJEKT_NR] = @RA_PROJEKT_NR, [RA_SB] = @RA_SB, [RA_SB_NR] = @RA_SB_NR, 
                            [RA_PARTNER] = @RA_PARTNER, [RA_PARTNER_NR] = @RA_PARTNER_NR, 
	                        [RA_AKTEN_JAHR] = @RA_AKTEN_JAHR, [RA_AKTEN_STANDORT] = @RA_AKTEN_STANDORT, [RA_AKTEN_U_STANDORT] = @RA_AKTEN_U_STANDORT, 
                            [AKTE_ACL] = @AKTE_ACL, 
                            [RA_AKTE_ABGELEGT] = @RA_AKTE_ABGELEGT, [RA_AKTEN_GUID] = @RA_AKTEN_GUID, 
	                        [KZL_NL_BEZ] = @KZL_NL_BEZ, [KZL_NL_ID] = @KZL_NL_ID, [KZL_NL_NR] = @KZL_NL_NR, [KZL_NL_GUID] = @KZL_NL_GUID,
                            [KZL_UNT_BEZ] = @KZL_UNT_BEZ, [KZL_UNT_ID] = @KZL_UNT_ID, [KZL_UNT_NR] = @KZL_UNT_NR, [KZL_UNT_GUID] = @KZL_UNT_GUID,
	                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
                    dto
                );

                // The count is only recorded. The method returns nothing, so a count of zero is
                // not reported back to the caller.
                scope.SetScopeReturnValue(recordsAffected);
            }
        }

        //------------------------------------------ Delete() -------------------------------
        public override int Delete(Expression<Func<ICaseFile, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.CaseFileDataModelManagerModule.Delete))
            {
                // The DELETE text has no WHERE clause of its own; which rows are removed depends
                // entirely on what base.Delete builds from filterExpression.
                var recordsAffected = base.Delete(
                    "DELETE FROM [dbo].[N_AKTE]",
                    filterExpression
                );

                // The same count is recorded on the scope and then returned to the caller.
                scope.SetScopeReturnValue(recordsAffected);
                return recordsAffected;
            }
        }
    }
}
