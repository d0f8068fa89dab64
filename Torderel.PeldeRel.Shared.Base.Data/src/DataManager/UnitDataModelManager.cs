/*
 * Reads, inserts, updates and deletes organisational-unit rows of the N_RA_REFERAT table for IUnit
 * records by handing fixed SQL, together with the record or the filters, to the inherited
 * BaseDataModelManager overloads. Each operation is traced in a DmsRecorder scope at
 * EnterLeaveLevel3, with the row count or the base result set as the scope's return value. Insert
 * gives the record a fresh row id and timestamp. Update only renews the timestamp and uses the
 * stored SYSROWID to find the row.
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
    [DmsService(typeof(IUnit), Argument = "IUnit_DataManager")]
    public sealed class UnitDataModelManager : BaseDataModelManager<IUnit>
    {
        #region Methods

        /// <summary>Gets the query-operator - no SQL-statement is built here!</summary>
        /// <returns>An implementation of an query-operator-carrier.</returns>
        public override IDmsDataModelOperations<IUnit> QueryOperator(
            params Expression<Func<IUnit, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        /// <summary>Reads database records from N_RA_REFERAT table.</summary>
        /// <remarks>This method ALWAYS gets one ProjectionResultObject!</remarks>
        /// <param name="filterExpressions">
        /// The filter expressions is/are a formulation of the where part of the SQL-statement with corresponding parameters.
        /// It could be Expressions or 'tupel objects'.
        /// </param>
        /// <returns>Returns a List of table-row-objects.</returns>
        public override IEnumerable<IUnit> Read(params Expression<Func<IUnit, bool>>[] filterExpressions)
        {
            // Disposing the scope at the end of the using block closes the trace span even when
            // the read throws.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, UnitDataModelManagerModule.Read))
            {
                // The seven columns listed here must match those written by Insert and Update;
                // filters go to the base Read as a copied Expression array, or as null for an
                // explicit null argument.
                IList<IUnit> retValue = Read(
                    @"
                    SELECT [RA_REFERAT], [RA_REFERAT_NR], [RA_REFERAT_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_RA_REFERAT]",
                    filterExpressions == null ? null : filterExpressions.ToArray<Expression>());

                // Traces the count of units read, e.g. 5 for five matching rows.
                recorderScope.SetScopeReturnValue(retValue.Count);
                return retValue;
            }
        }

        /// <summary>Insert database record into N_RA_REFERAT table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Insert(IUnit dto)
        {
            using (DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, UnitDataModelManagerModule.Insert))
            {
                // Setting the row id and timestamp before the INSERT puts them into its parameters
                // and leaves them on the caller's dto for later Update calls.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // generate Insert script
                this.Insert(
                    @"
                    INSERT INTO [dbo].[N_RA_REFERAT]
                            ([RA_REFERAT], [RA_REFERAT_NR], [RA_REFERAT_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@RA_REFERAT, @RA_REFERAT_NR, @RA_REFERAT_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        /// <summary>Updates database record in N_RA_REFERAT table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Update(IUnit dto)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, UnitDataModelManagerModule.Update))
            {
                // SYSROWID is kept as read since the WHERE clause finds the row by it; a dto with
                // an unknown row id updates nothing.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // All three unit columns are overwritten from the dto, not only the changed ones.
                int retValue = Update(
                    @"
                    UPDATE [dbo].[N_RA_REFERAT]
                       SET [RA_REFERAT] = @RA_REFERAT, [RA_REFERAT_NR] = @RA_REFERAT_NR, [RA_REFERAT_GUID] = @RA_REFERAT_GUID,
	                      [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
                    dto);

                // The base Update's result is only traced, not returned.
                recorderScope.SetScopeReturnValue(retValue);
            }
        }

        /// <summary>Deletes database records in N_RA_REFERAT table.</summary>
        /// <param name="filterExpression">
        /// The filter expressions is a formulation of the where part of the SQL-statement with corresponding parameters.
        /// </param>
        /// <returns>Number of rows effected.</returns>
        public override int Delete(Expression<Func<IUnit, bool>> filterExpression)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, UnitDataModelManagerModule.Delete))
            {
                // The statement carries no WHERE clause itself; the one filter is handed to the
                // base Delete inside a one-element Expression array.
                int retValue = this.Delete(@"DELETE FROM [dbo].[N_RA_REFERAT]", new Expression[] { filterExpression });
                // The same count is traced and returned, e.g. 1 when one unit's row is deleted.
                recorderScope.SetScopeReturnValue(retValue);
                return retValue;
            }
        }

        #endregion
    }
}
