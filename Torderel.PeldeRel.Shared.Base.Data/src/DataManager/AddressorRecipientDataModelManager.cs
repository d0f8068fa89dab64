/*
 * Keeps sender/recipient entries in the [dbo].[N_ABS_EMPF] table, which holds a designation
 * (ABS_EMPF_BEZ) and a number (ABS_EMPF_NR) next to the four SYS columns. Each public method opens
 * a recorder scope, then delegates to the inherited helper with a hard-coded statement. Insert and
 * Update prepare the dto first: Insert assigns both row id and timestamp, Update only the
 * timestamp. Rows are addressed by SYSROWID on update, and by a filter expression on read and
 * delete.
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
	[DmsService(typeof(IAddressorRecipient), Argument = "IAddressorRecipient_DataManager")]
	public sealed class AddressorRecipientDataModelManager : BaseDataModelManager<IAddressorRecipient> {
		#region query-operators
		/// <summary>Queries on source, filtering them accordingly; usable only in combination with a <code>UnitOfWork</code></summary>
		public override IDmsDataModelOperations<IAddressorRecipient> QueryOperator(params Expression<Func<IAddressorRecipient, bool>>[] filterExpressions) {
			throw new NotImplementedException("query-operator NOT implemented!");
		}
		#endregion

		#region BaseDataModelmanager
		/// <summary>Reads all entries from the source that match the <paramref name="filterExpressions"/>.</summary>
		/// <param name="filterExpressions">All expressions that have to be met</param>
		/// <returns>List of objects that match the filter-expressions</returns>
		public override IEnumerable<IAddressorRecipient> Read(params Expression<Func<IAddressorRecipient, bool>>[] filterExpressions) {
			using(var scope = DmsRecorder.RecordScope(opCode: AddressorRecipientDataModelManagerModule.Read)) {
				// Apart from the two data columns this reads the same SYS columns the other
				// statements write. A null filter array stays null; a non-null one is copied with
				// ToArray.
				var result = Read(@"
                    SELECT [ABS_EMPF_BEZ], [ABS_EMPF_NR],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_ABS_EMPF]",
					filterExpressions == null ? null : filterExpressions.ToArray()
				);
				// The recorded return value is the number of entries read, e.g. 2 for two matching
				// rows.
				scope.SetScopeReturnValue(result.Count);
				return result;
			}
		}

		/// <summary>Inserts the given <paramref name="dto"/> into the source.</summary>
		/// <param name="dto">Object to be inserted</param>
		public override void Insert(IAddressorRecipient dto) {
			using(DmsRecorder.RecordScope(opCode: AddressorRecipientDataModelManagerModule.Insert)) {
				// The row id is generated here, not by the caller, and replaces whatever the dto
				// held.
				dto.SysRowId = GetNewSysRowId();
				// Setting the timestamp before the INSERT lets @SYSTIMESTAMP take the new value.
				dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

				// Parameter names mirror the column names; all six placeholders must be filled
				// from the dto.
				Insert(@"
                    INSERT INTO [dbo].[N_ABS_EMPF]
                            ([ABS_EMPF_BEZ], [ABS_EMPF_NR],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@ABS_EMPF_BEZ, @ABS_EMPF_NR,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);", dto
				);
			}
		}

		/// <summary>Updates the given <paramref name="dto"/> within place in the source.</summary>
		/// <param name="dto">Object with new data, which has to be set.</param>
		public override void Update(IAddressorRecipient dto) {
			using(var scope = DmsRecorder.RecordScope(opCode: AddressorRecipientDataModelManagerModule.Update)) {
				// The timestamp is renewed on every update, while the row id stays as read.
				dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

				// The WHERE clause matches on @SYSROWID, and the same value is written back to
				// SYSROWID, so the key never changes.
				var result = Update(@"
                    UPDATE [dbo].[N_ABS_EMPF]
                       SET [ABS_EMPF_BEZ] = @ABS_EMPF_BEZ, [ABS_EMPF_NR] = @ABS_EMPF_NR,
	                      [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;", dto
				);

				// The helper's result is recorded but not returned.
				scope.SetScopeReturnValue(result);
			}
		}

		/// <summary>Deletes the object(s) found by the given <paramref name="filterExpression"/>.</summary>
		/// <param name="filterExpression">Expression that defines which objects should be deleted.</param>
		/// <returns>Number of deleted instances.</returns>
		public override int Delete(Expression<Func<IAddressorRecipient, bool>> filterExpression) {
			using(var scope = DmsRecorder.RecordScope(opCode: AddressorRecipientDataModelManagerModule.Delete)) {
				// The fixed text deletes from N_ABS_EMPF; filterExpression decides which rows.
				var result = Delete(@"DELETE FROM [dbo].[N_ABS_EMPF]", filterExpression);

				scope.SetScopeReturnValue(result);
				// Returns the count the helper reported, the same value that was recorded.
				return result;
			}
		}
		#endregion
	}
}
