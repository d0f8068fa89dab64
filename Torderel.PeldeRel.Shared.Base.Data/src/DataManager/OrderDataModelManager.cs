/*
 * Maps client order records in the [dbo].[N_AUFTRAG] table to IOrder objects and is registered as
 * a DMS service for IOrder. Each public method opens a recorder scope and hands a fixed SQL text
 * to the BaseDataModelManager overloads, together with either the caller's filter expressions or
 * the DTO, then records the row count. QueryOperator runs no query; it builds a deferred
 * operations carrier from a column list, a FROM part and a parsed WHERE clause. Read, Insert,
 * Update and Delete execute directly. Insert and Update stamp the DTO before writing, so the
 * caller's object holds the new values afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

#nullable disable

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Gets an <see cref="IOrder" /> instance via provided SQL script.
    /// </summary>
    [DmsService(typeof(IOrder), Argument = "IOrder_DataManager")]
    public sealed class OrderDataModelManager : BaseDataModelManager<IOrder>
    {
        /// <inheritdoc />
        public override IDmsDataModelOperations<IOrder> QueryOperator(
            params Expression<Func<IOrder, bool>>[] filterExpressions)
        {
            // The using declaration keeps the recorder scope open until the method returns, so the
            // WHERE-clause and creation messages below are logged inside it.
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                OrderDataModelManagerModule.QueryOperator);

            // Turns the filter expressions into SQL text and a set of named parameter values; both
            // out values feed the carrier below, which is built without running a query.
            GetWhereClauseFromFilterExpressions(out var whereClause, out var dynamicParameters, filterExpressions);
            rs.RecordInformation($"WHERE-clause: {whereClause}");

            // This column list must stay aligned with the SELECT list in Read, since both describe
            // the same IOrder mapping; neither includes AUFTRAG_PARTNER_ID. The as cast yields
            // null if the parameter object is not an IReadOnlyDictionary<string, object>.
            var result = new DmsDataModelOperations<IOrder>(
                this,
                @"[AUFTRAG_ABRECHNUNG], [AUFTRAG_ABWICKLUNG], [AUFTRAG_AJ_NR],
                            [AUFTRAG_ANLAGEDATUM], [AUFTRAG_ARTENGRUPPE], [AUFTRAG_BEZ], [AUFTRAG_KST], [AUFTRAG_NL],
                            [AUFTRAG_SACHGEBIET], [AUFTRAG_UNTERNEHMEN], [AUFTRAG_VERANTW], [AUFTRAG_VJ], [MANDANT_ID],
                            [MANDANT_NR], [SYSTIMESTAMP], [AUFTRAG_WJ], [AUFTRAG_ARTENGR_BEZ], [AUFTRAG_ART], [AUFTRAG_ART_BEZ],
                            [SYSMODIFYUSER], [SYSINDEXSTATE], [AUFTRAG_PARTNER_NAME], [AUFTRAG_PARTNER_NR],
                            [KZL_KST_ID], [KZL_KST_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR], [KZL_UNT_ID],
                            [KZL_UNT_NR], [RA_AKTEN_NR], [SYSROWID], [AUFTRAG_GUID], [AUFTRAG_ACL]",
                "FROM [dbo].[N_AUFTRAG]",
                whereClause,
                dynamicParameters as IReadOnlyDictionary<string, object>);

            rs.RecordInformation("operator-carrier CREATED!");
            return result;
        }

        /// <inheritdoc />
        public override IEnumerable<IOrder> Read(
            params Expression<Func<IOrder, bool>>[] filterExpressions)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                OrderDataModelManagerModule.Read);

            // Delegates to the base overload with the full SELECT and the filters. The
            // null-conditional call passes null when the params array itself is null, and
            // otherwise passes a fresh array holding the same filters.
            var collection = Read(
              @"
                        SELECT [AUFTRAG_ABRECHNUNG], [AUFTRAG_ABWICKLUNG], [AUFTRAG_AJ_NR],
                            [AUFTRAG_ANLAGEDATUM], [AUFTRAG_ARTENGRUPPE], [AUFTRAG_BEZ], [AUFTRAG_KST], [AUFTRAG_NL],
                            [AUFTRAG_SACHGEBIET], [AUFTRAG_UNTERNEHMEN], [AUFTRAG_VERANTW], [AUFTRAG_VJ], [MANDANT_ID],
                            [MANDANT_NR], [SYSTIMESTAMP], [AUFTRAG_WJ], [AUFTRAG_ARTENGR_BEZ], [AUFTRAG_ART], [AUFTRAG_ART_BEZ], 
                            [SYSMODIFYUSER], [SYSINDEXSTATE], [AUFTRAG_PARTNER_NAME], [AUFTRAG_PARTNER_NR],
                            [KZL_KST_ID], [KZL_KST_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR], [KZL_UNT_ID],
                            [KZL_UNT_NR], [RA_AKTEN_NR], [SYSROWID], [AUFTRAG_GUID], [AUFTRAG_ACL]
                        FROM [dbo].[N_AUFTRAG]
                        ",
              filterExpressions?.ToArray());

            // The Count of the returned collection is logged as the scope's return value; for
            // example, 3 matching orders log 3.
            rs.SetScopeReturnValue(collection.Count);
            return collection;
        }

        /// <inheritdoc />
        public override void Insert(
            IOrder dto)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                OrderDataModelManagerModule.Insert);

            // The row id and timestamp are written onto the caller's DTO before the statement
            // runs, so the @SYSROWID and @SYSTIMESTAMP parameters pick them up and the caller sees
            // the assigned values after the call.
            dto.SysRowId = GetNewSysRowId();
            dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

            // AUFTRAG_PARTNER_ID is written as the literal 0 rather than taken from the DTO. Every
            // other column takes the parameter of the same name, so renaming a column means
            // renaming its parameter too.
            Insert(
                @"
                        INSERT INTO [dbo].[N_AUFTRAG]
                            ([AUFTRAG_ABRECHNUNG], [AUFTRAG_ABWICKLUNG], [AUFTRAG_AJ_NR], [AUFTRAG_ANLAGEDATUM],
                            [AUFTRAG_ARTENGRUPPE], [AUFTRAG_BEZ], 
                            [AUFTRAG_KST], [AUFTRAG_NL], [AUFTRAG_SACHGEBIET],
                            [AUFTRAG_UNTERNEHMEN], 
                            [AUFTRAG_VERANTW], [AUFTRAG_VJ], 
                            [MANDANT_ID], [MANDANT_NR],
                            [SYSTIMESTAMP], [AUFTRAG_WJ], [AUFTRAG_ARTENGR_BEZ], [AUFTRAG_ART], [AUFTRAG_ART_BEZ],
                            [SYSMODIFYUSER], [SYSINDEXSTATE], [AUFTRAG_PARTNER_ID], [AUFTRAG_PARTNER_NAME],
                            [AUFTRAG_PARTNER_NR], 
                            [KZL_KST_ID], [KZL_KST_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID],
                            [KZL_SG_NR], [KZL_UNT_ID], [KZL_UNT_NR], 
                            [RA_AKTEN_NR], [SYSROWID], [AUFTRAG_GUID], [AUFTRAG_ACL])
                        VALUES
                            (@AUFTRAG_ABRECHNUNG, @AUFTRAG_ABWICKLUNG, @AUFTRAG_AJ_NR, @AUFTRAG_ANLAGEDATUM, 
                            @AUFTRAG_ARTENGRUPPE, @AUFTRAG_BEZ, 
                            @AUFTRAG_KST, @AUFTRAG_NL, @AUFTRAG_SACHGEBIET, 
                            @AUFTRAG_UNTERNEHMEN, 
                            @AUFTRAG_VERANTW, @AUFTRAG_VJ, 
                            @MANDANT_ID, @MANDANT_NR, 
                            @SYSTIMESTAMP, @AUFTRAG_WJ, @AUFTRAG_ARTENGR_BEZ, @AUFTRAG_ART, @AUFTRAG_ART_BEZ, 
                            @SYSMODIFYUSER, @SYSINDEXSTATE, 0, @AUFTRAG_PARTNER_NAME, 
                            @AUFTRAG_PARTNER_NR, 
                            @KZL_KST_ID, @KZL_KST_NR, @KZL_NL_ID, @KZL_NL_NR, @KZL_SG_ID, 
                            @KZL_SG_NR, @KZL_UNT_ID, @KZL_UNT_NR, 
                            @RA_AKTEN_NR, @SYSROWID, @AUFTRAG_GUID, @AUFTRAG_ACL);
                        ",
                dto);
        }

        /// <inheritdoc />
        public override void Update(
            IOrder dto)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                OrderDataModelManagerModule.Update);

            // Only the timestamp is refreshed; SysRowId is left unchanged because it selects the
            // row in the WHERE clause.
            dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

            // Matches exactly one row by SYSROWID, so the DTO must carry the row id from a read or
            // an earlier Insert; an unknown id matches nothing. AUFTRAG_PARTNER_ID is reset to 0
            // on every update, and SYSROWID itself is never rewritten.
            var affectedRecords = Update(
                @"
                        UPDATE [dbo].[N_AUFTRAG]
                            SET [AUFTRAG_ABRECHNUNG] = @AUFTRAG_ABRECHNUNG, [AUFTRAG_ABWICKLUNG] = @AUFTRAG_ABWICKLUNG,
                                [AUFTRAG_AJ_NR] = @AUFTRAG_AJ_NR, [AUFTRAG_ANLAGEDATUM] = @AUFTRAG_ANLAGEDATUM, 
                                [AUFTRAG_ARTENGRUPPE] = @AUFTRAG_ARTENGRUPPE, [AUFTRAG_BEZ] = @AUFTRAG_BEZ, 
                                [AUFTRAG_KST] = @AUFTRAG_KST, [AUFTRAG_NL] = @AUFTRAG_NL, 
                                [AUFTRAG_SACHGEBIET] = @AUFTRAG_SACHGEBIET, [AUFTRAG_UNTERNEHMEN] = @AUFTRAG_UNTERNEHMEN, 
                                [AUFTRAG_VERANTW] = @AUFTRAG_VERANTW, [AUFTRAG_VJ] = @AUFTRAG_VJ, 
                                [MANDANT_ID] = @MANDANT_ID, [MANDANT_NR] = @MANDANT_NR, 
                                [SYSTIMESTAMP] = @SYSTIMESTAMP, [AUFTRAG_WJ] = @AUFTRAG_WJ, 
                                [AUFTRAG_ARTENGR_BEZ] = @AUFTRAG_ARTENGR_BEZ, [AUFTRAG_ART] = @AUFTRAG_ART, 
                                [AUFTRAG_ART_BEZ] = @AUFTRAG_ART_BEZ, [SYSMODIFYUSER] = @SYSMODIFYUSER, 
                                [SYSINDEXSTATE] = @SYSINDEXSTATE, [AUFTRAG_PARTNER_ID] = 0, 
                                [AUFTRAG_PARTNER_NAME] = @AUFTRAG_PARTNER_NAME, [AUFTRAG_PARTNER_NR] = @AUFTRAG_PARTNER_NR, 
                                [KZL_KST_ID] = @KZL_KST_ID, [KZL_KST_NR] = @KZL_KST_NR, 
                                [KZL_NL_ID] = @KZL_NL_ID, [KZL_NL_NR] = @KZL_NL_NR, 
                                [KZL_SG_ID] = @KZL_SG_ID, [KZL_SG_NR] = @KZL_SG_NR, 
                                [KZL_UNT_ID] = @KZL_UNT_ID, [KZL_UNT_NR] = @KZL_UNT_NR, 
                                [RA_AKTEN_NR] = @RA_AKTEN_NR, 
                                [AUFTRAG_GUID] = @AUFTRAG_GUID,
                                [AUFTRAG_ACL] = @AUFTRAG_ACL
                         WHERE [SYSROWID] = @SYSROWID;",
                dto);
            // The affected count is only logged, not returned, so a count of 0 gives the caller no
            // signal from this method.
            rs.SetScopeReturnValue(affectedRecords);
        }

        /// <inheritdoc />
        public override int Delete(
            Expression<Func<IOrder, bool>> filterExpression)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                OrderDataModelManagerModule.Delete);

            // Only the bare DELETE statement is given here; any row restriction has to come from
            // the filter expression handed to the base overload. The count that overload returns
            // is logged and then passed back to the caller.
            var affectedRecords = Delete(
                @"DELETE FROM [dbo].[N_AUFTRAG]",
                filterExpression);
            rs.SetScopeReturnValue(affectedRecords);
            return affectedRecords;
        }
    }
}
