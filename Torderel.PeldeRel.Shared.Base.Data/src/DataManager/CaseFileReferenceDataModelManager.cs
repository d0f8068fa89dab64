/*
 * Maps case file references to the [dbo].[N_RA_GER_AZ] table through the inherited Read, Insert,
 * Update and Delete helpers. Each operation runs inside a DmsRecorder scope keyed by its own op
 * code and hands the base class a fixed SQL text plus either filter expressions or the dto. Insert
 * stamps a new SYSROWID and timestamp on the dto before writing. Update refreshes only the
 * timestamp and finds the row by SYSROWID, so a dto must already carry the row id it got from Read
 * or Insert.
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
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;


namespace Torderel.PeldeRel.Shared.Base.Data.DataManager {
	[DmsService(typeof(ICaseFileReference), Argument = "ICaseFileReference_DataManager")]
	public sealed class CaseFileReferenceDataModelManager : BaseDataModelManager<ICaseFileReference> {
		#region query-operators
		/// <summary>Queries on source, filtering them accordingly; usable only in combination with a <code>UnitOfWork</code></summary>
		public override IDmsDataModelOperations<ICaseFileReference> QueryOperator(params Expression<Func<ICaseFileReference, bool>>[] filterExpressions) {
			throw new NotImplementedException("query-operator NOT implemented!");
		}
		#endregion

		#region BaseDataModelmanager
		/// <summary>Reads all entries from the source that match the <paramref name="filterExpressions"/>.</summary>
		/// <param name="filterExpressions">All expressions that have to be met</param>
		/// <returns>List of objects that match the filter-expressions</returns>
		public override IEnumerable<ICaseFileReference> Read(params Expression<Func<ICaseFileReference, bool>>[] filterExpressions) {
			using(var scope = DmsRecorder.RecordScope(opCode: CaseFileReferenceDataModelManagerModule.Read)) {
				// The column list is fixed, so a new column must be added here, in Insert and in
				// Update alike. A null params array is passed on as null; otherwise the
				// expressions are copied into a new array.
				var result = Read(@"
                    SELECT [RA_AKTEN_NR], [RA_GER_AZ], [RA_GER_AZ_GUID], [RA_RUBRUM], [RA_REGISTER_NR],
                        [RA_AKTEN_LFD_NR],[RA_AKTEN_JAHR], [RA_AKTEN_STANDORT], [RA_AKTEN_U_STANDORT], [RA_AKTEN_NR_GER_AZ],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_RA_GER_AZ]",
					filterExpressions == null ? null : filterExpressions.ToArray()
				);
				// The row count of the result is recorded as the scope's return value, e.g. three
				// matching references record 3.
				scope.SetScopeReturnValue(result.Count);
				return result;
			}
		}

		/// <summary>Inserts the given <paramref name="dto"/> into the source.</summary>
		/// <param name="dto">Object to be inserted</param>
		public override void Insert(ICaseFileReference dto) {
			using(DmsRecorder.RecordScope(opCode: CaseFileReferenceDataModelManagerModule.Insert)) {
				// A fresh row id is assigned before the INSERT so that @SYSROWID has a value; any
				// id the caller set is overwritten.
				dto.SysRowId = GetNewSysRowId();
				// The timestamp comes from the local clock passed through TrimMilliseconds and is
				// set on the dto before the statement runs.
				dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

				// Each @-placeholder is named after its column, and the dto passed as second
				// argument supplies the values; VALUES must list them in the same order as the
				// column list.
				Insert(@"
                    INSERT INTO [dbo].[N_RA_GER_AZ]
                            ([RA_AKTEN_NR], [RA_GER_AZ], [RA_GER_AZ_GUID], [RA_RUBRUM], [RA_REGISTER_NR],
                            [RA_AKTEN_LFD_NR], [RA_AKTEN_JAHR], [RA_AKTEN_STANDORT], [RA_AKTEN_U_STANDORT], [RA_AKTEN_NR_GER_AZ],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@RA_AKTEN_NR, @RA_GER_AZ, @RA_GER_AZ_GUID, @RA_RUBRUM, @RA_REGISTER_NR,
                            @RA_AKTEN_LFD_NR,@RA_AKTEN_JAHR, @RA_AKTEN_STANDORT, @RA_AKTEN_U_STANDORT, @RA_AKTEN_NR_GER_AZ,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);", dto
				);
			}
		}

		/// <summary>Updates the given <paramref name="dto"/> within place in the source.</summary>
		/// <param name="dto">Object with new data, which has to be set.</param>
		public override void Update(ICaseFileReference dto) {
			using(var scope = DmsRecorder.RecordScope(opCode: CaseFileReferenceDataModelManagerModule.Update)) {
				// Only the timestamp is refreshed here; SYSROWID is left untouched because the
				// WHERE clause needs it to find the row.
				dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

				// SYSROWID is both set and matched, so it is written back with its own value. A
				// dto whose row id matches no row changes nothing.
				var result = Update(@"
                    UPDATE [dbo].[N_RA_GER_AZ]
                        SET [RA_AKTEN_NR] = @RA_AKTEN_NR, [RA_GER_AZ] = @RA_GER_AZ, [RA_GER_AZ_GUID] = @RA_GER_AZ_GUID, [RA_RUBRUM] = @RA_RUBRUM, 
                            [RA_REGISTER_NR] = @RA_REGISTER_NR, [RA_AKTEN_LFD_NR] = @RA_AKTEN_LFD_NR, [RA_AKTEN_JAHR] = @RA_AKTEN_JAHR, 
                            [RA_AKTEN_STANDORT] = @RA_AKTEN_STANDORT, [RA_AKTEN_U_STANDORT] = @RA_AKTEN_U_STANDORT, [RA_AKTEN_NR_GER_AZ] = @RA_AKTEN_NR_GER_AZ,
	                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;", dto
				);

				// Records the value Update returned, e.g. 1 after one matching row; this method
				// returns nothing to its caller.
				scope.SetScopeReturnValue(result);
			}
		}

		/// <summary>Deletes the object(s) found by the given <paramref name="filterExpression"/>.</summary>
		/// <param name="filterExpression">Expression that defines which objects should be deleted.</param>
		/// <returns>Number of deleted instances.</returns>
		public override int Delete(Expression<Func<ICaseFileReference, bool>> filterExpression) {
			using(var scope = DmsRecorder.RecordScope(opCode: CaseFileReferenceDataModelManagerModule.Delete)) {
				// Only the bare DELETE text is fixed here; the rows it removes are selected by
				// filterExpression, which is handed to the inherited Delete.
				var result = Delete(@"DELETE FROM [dbo].[N_RA_GER_AZ]", filterExpression);

				// The count is both recorded and returned, e.g. 0 when no row matched.
				scope.SetScopeReturnValue(result);
				return result;
			}
		}
		#endregion
	}
}
