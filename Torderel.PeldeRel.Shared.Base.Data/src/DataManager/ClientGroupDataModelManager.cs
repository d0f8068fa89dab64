/*
 * Reads, inserts, updates and deletes client-group rows of the N_MANDANT_GRUPPE table by passing
 * fixed SQL text, together with an IClientGroup record or filter expressions, to the inherited
 * BaseDataModelManager overloads. Every operation runs inside a DmsRecorder scope at
 * EnterLeaveLevel3, and where a count is available it is recorded as the scope's return value
 * before the scope is disposed. Insert stamps the record with a new row id and the current time.
 * Update refreshes only the time and finds the row again through SYSROWID, so a record must come
 * from Read or Insert before it is updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Das DataModelManagement has to be called via the ServiceLocator (e.g.: ServiceLocator.Current.GetInstance&lt;IOeDataModelManager&gt;())
    /// defined in "Torderel.Framework.MicroKernel.ServiceLocator" with the access to the MicroKernel.
    /// For more Information have a look at the ServiceLocator
    /// </summary>
    [DmsService(typeof(IClientGroup), Argument = "IClientGroup_DataManager")]
    public sealed class ClientGroupDataModelManager : BaseDataModelManager<IClientGroup>
    {
        #region Methods

        /// <summary>Gets the query-operator - no SQL-statement is built here!</summary>
        /// <returns>An implementation of an query-operator-carrier.</returns>
        public override IDmsDataModelOperations<IClientGroup> QueryOperator(
            params Expression<Func<IClientGroup, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        /// <summary>Reads database records from N_MANDANT_GRUPPE table.</summary>
        /// <remarks>This method ALWAYS gets one ProjectionResultObject!</remarks>
        /// <param name="filterExpressions">
        /// The filter expressions is/are a formulation of the where part of the SQL-statement with corresponding parameters.
        /// It could be Expressions or 'tupel objects'.
        /// </param>
        /// <returns>Returns a List of table-row-objects.</returns>
        public override IEnumerable<IClientGroup> Read(params Expression<Func<IClientGroup, bool>>[] filterExpressions)
        {
            // The using block disposes the recorder scope on a normal return and on an exception
            // alike, so the traced span always closes.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, ClientGroupDataModelManagerModule.Read))
            {
                // The SELECT has no WHERE part of its own; the filters go along as a copied
                // Expression array, and an explicit null params argument is passed on as null
                // instead of making ToArray throw.
                IList<IClientGroup> retValue = Read(
                    @"
                    SELECT  [MANDANT_GRUPPE_ACL], [MANDANT_GRUPPE],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_MANDANT_GRUPPE]",
                    filterExpressions == null ? null : filterExpressions.ToArray<Expression>());

                // Traces how many rows came back, e.g. 3 when three groups match.
                recorderScope.SetScopeReturnValue(retValue.Count);
                return retValue;
            }
        }

        /// <summary>Insert database record into N_MANDANT_GRUPPE table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Insert(IClientGroup dto)
        {
            using (DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, ClientGroupDataModelManagerModule.Insert))
            {
                // Both values are set on the dto before the INSERT so the @SYSROWID and
                // @SYSTIMESTAMP placeholders carry them, and the caller's dto afterwards holds the
                // row id that Update needs.
                dto.SysRowId = GetNewSysRowId();
                // DateTime.Now is local time, not UTC.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // generate Insert script
                this.Insert(
                    @"
                    INSERT INTO [dbo].[N_MANDANT_GRUPPE]
                            ([MANDANT_GRUPPE_ACL], [MANDANT_GRUPPE],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@MANDANT_GRUPPE_ACL, @MANDANT_GRUPPE,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        /// <summary>Updates database record in N_MANDANT_GRUPPE table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Update(IClientGroup dto)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, ClientGroupDataModelManagerModule.Update))
            {
                // SysRowId is left unchanged because the WHERE clause finds the row by it; a dto
                // whose row id is not in the table matches no row.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                int retValue = Update(
                    @"
                    UPDATE [dbo].[N_MANDANT_GRUPPE]
                    SET [MANDANT_GRUPPE_ACL] = @MANDANT_GRUPPE_ACL, [MANDANT_GRUPPE] = @MANDANT_GRUPPE,
                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
                    dto);

                // Nothing is returned to the caller, so the base Update's result is visible only
                // in the trace.
                recorderScope.SetScopeReturnValue(retValue);
            }
        }

        /// <summary>Deletes database records in N_MANDANT_GRUPPE table.</summary>
        /// <param name="filterExpression">
        /// The filter expressions is a formulation of the where part of the SQL-statement with corresponding parameters.
        /// </param>
        /// <returns>Number of rows effected.</returns>
        public override int Delete(Expression<Func<IClientGroup, bool>> filterExpression)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, ClientGroupDataModelManagerModule.Delete))
            {
                // The statement text has no WHERE clause; the single filter is wrapped in a
                // one-element array to fit the base Delete's Expression array parameter.
                int retValue = this.Delete(@"DELETE FROM [dbo].[N_MANDANT_GRUPPE]", new Expression[] { filterExpression });
                recorderScope.SetScopeReturnValue(retValue);
                return retValue;
            }
        }

        #endregion
    }
}
