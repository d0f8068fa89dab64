/*
 * Reads, inserts, updates and deletes employee rows of the N_PERSONAL table for IEmployee records
 * through the inherited BaseDataModelManager overloads, and traces each call in a DmsRecorder
 * scope at EnterLeaveLevel3. Besides the immediate Read, QueryOperator turns the filter
 * expressions into a WHERE clause and parameters. It packs these, together with the column list
 * and the FROM part, into a DmsDataModelOperations carrier that keeps this manager as its owner.
 * Insert assigns a new row id and timestamp, while Update renews the timestamp and locates the row
 * by SYSROWID. The twelve column names appear in four places and must be kept in step.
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
    [DmsService(typeof(IEmployee), Argument = "IEmployee_DataManager")]
    public sealed class EmployeeDataModelManager : BaseDataModelManager<IEmployee>
    {
        #region Methods

        /// <summary>Gets the query-operator - no SQL-statement is built here!</summary>
        /// <returns>An implementation of an query-operator-carrier.</returns>
        public override IDmsDataModelOperations<IEmployee> QueryOperator(
            params Expression<Func<IEmployee, bool>>[] filterExpressions)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, EmployeeDataModelManagerModule.QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> queryParams;
                // Array covariance lets the Expression<Func<IEmployee, bool>>[] be used as an
                // Expression[] without copying, unlike the ToArray copy in Read.
                Expression[] expressions = filterExpressions;
                // The base method fills both out values from the filters; whereClause is logged
                // next, and both values are handed to the carrier unchanged.
                this.GetWhereClauseFromFilterExpressions(out whereClause, out queryParams, expressions);
                recorderScope.RecordInformation("WHERE-clause: " + whereClause);
                // The carrier receives the column list and the FROM part separately rather than a
                // full SELECT, with the same twelve columns as Read. The as cast yields null if
                // queryParams does not implement IReadOnlyDictionary; Dictionary<string, object>
                // does implement it.
                var retValue = new DmsDataModelOperations<IEmployee>(
                    this,
                    @"[MANDANT_ID], [MANDANT_NR], [PERSONAL_AUSTRITT], [PERSONAL_EINTRITT], 
                            [PERSONAL_GEBURT], [PERSONAL_NAME], [PERSONAL_NR], [PERSONAL_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]",
                    @"FROM [dbo].[N_PERSONAL]",
                    whereClause,
                    queryParams as IReadOnlyDictionary<string, object>);
                recorderScope.RecordInformation("operator-carrier CREATED!");
                return retValue;
            }
        }

        /// <summary>Reads database records from N_PERSONAL table.</summary>
        /// <remarks>This method ALWAYS gets one ProjectionResultObject!</remarks>
        /// <param name="filterExpressions">
        /// The filter expressions is/are a formulation of the where part of the SQL-statement with corresponding parameters.
        /// It could be Expressions or 'tupel objects'.
        /// </param>
        /// <returns>Returns a List of table-row-objects.</returns>
        public override IEnumerable<IEmployee> Read(params Expression<Func<IEmployee, bool>>[] filterExpressions)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, EmployeeDataModelManagerModule.Read))
            {
                // An explicit null filter array is passed on as null; otherwise the filters are
                // copied into an Expression array for the base Read.
                IList<IEmployee> retValue = Read(
                    @"
                    SELECT [MANDANT_ID], [MANDANT_NR], [PERSONAL_AUSTRITT], [PERSONAL_EINTRITT], 
                            [PERSONAL_GEBURT], [PERSONAL_NAME], [PERSONAL_NR], [PERSONAL_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_PERSONAL]",
                    filterExpressions == null ? null : filterExpressions.ToArray<Expression>());

                // Traces the number of employees read, e.g. 0 when no row matches.
                recorderScope.SetScopeReturnValue(retValue.Count);
                return retValue;
            }
        }

        /// <summary>Insert database record into N_PERSONAL table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Insert(IEmployee dto)
        {
            using (DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, EmployeeDataModelManagerModule.Insert))
            {
                // Row id and timestamp are written into the dto first so the INSERT parameters
                // include them, and the caller keeps the row id that Update needs.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // generate Insert script
                this.Insert(
                    @"
                    INSERT INTO [dbo].[N_PERSONAL]
                            ([MANDANT_ID], [MANDANT_NR], [PERSONAL_AUSTRITT], [PERSONAL_EINTRITT], 
                            [PERSONAL_GEBURT], [PERSONAL_NAME], [PERSONAL_NR], [PERSONAL_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@MANDANT_ID, @MANDANT_NR, @PERSONAL_AUSTRITT, @PERSONAL_EINTRITT, 
                            @PERSONAL_GEBURT, @PERSONAL_NAME, @PERSONAL_NR, @PERSONAL_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        /// <summary>Updates database record in N_PERSONAL table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Update(IEmployee dto)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, EmployeeDataModelManagerModule.Update))
            {
                // Only SYSTIMESTAMP is renewed; SYSROWID stays as read because the WHERE clause
                // locates the row by it.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // Every column is overwritten from the dto, so any field the caller never set
                // replaces the stored value.
                int retValue = Update(
                    @"
                    UPDATE [dbo].[N_PERSONAL]
                       SET [MANDANT_ID] = @MANDANT_ID, [MANDANT_NR] = @MANDANT_NR, [PERSONAL_AUSTRITT] = @PERSONAL_AUSTRITT, [PERSONAL_EINTRITT] = @PERSONAL_EINTRITT, 
                            [PERSONAL_GEBURT] = @PERSONAL_GEBURT, [PERSONAL_NAME] = @PERSONAL_NAME, [PERSONAL_NR] = @PERSONAL_NR, [PERSONAL_GUID] = @PERSONAL_GUID,
	                      [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
                    dto);

                // The base Update's result goes only to the trace; the method itself returns
                // nothing.
                recorderScope.SetScopeReturnValue(retValue);
            }
        }

        /// <summary>Deletes database records in N_PERSONAL table.</summary>
        /// <param name="filterExpression">
        /// The filter expressions is a formulation of the where part of the SQL-statement with corresponding parameters.
        /// </param>
        /// <returns>Number of rows effected.</returns>
        public override int Delete(Expression<Func<IEmployee, bool>> filterExpression)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, EmployeeDataModelManagerModule.Delete))
            {
                // The filter is wrapped in a one-element Expression array for the base Delete,
                // whose result is both traced and returned.
                int retValue = this.Delete(@"DELETE FROM [dbo].[N_PERSONAL]", new Expression[] { filterExpression });
                recorderScope.SetScopeReturnValue(retValue);
                return retValue;
            }
        }

        #endregion
    }
}
