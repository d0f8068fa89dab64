/*
 * Handles branch records in the N_KZL_NL table by handing fixed SQL text and the dto or filter
 * expressions to the inherited helpers. Every call is wrapped in a recorder scope for the branch
 * module, and Read, Update and Delete store their row count in it. Insert stamps a new SysRowId
 * and timestamp and returns the final ID through the dto. Update finds its row by that SysRowId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{

	[Torderel.PeldeRel.Shared.Interfaces.DmsServiceAttribute(typeof(Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch), Argument = "IBranch_DataManager")]
	public sealed class BranchDataModelManager : BaseDataModelManager<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch>
	{


        #region mandatory overrides
		public override IDmsDataModelOperations<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch> QueryOperator(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch, bool>>[] filterExpressions)
		{
			throw new NotImplementedException("query-operator NOT implemented!");
		}

		/// <summary>
		/// Read a list.
		/// </summary>
		/// <param name='filterExpressions'>
		/// Filter expressions (will be applied as wildcard combined to 'AND' query).
		/// </param>
		public override IEnumerable<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch> Read(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch, bool>>[] filterExpressions)
		{
			// If the base Read throws, disposal still closes the scope, but the count is never
			// set.
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.BranchDataModelManagerModule.Read))
			{
				// The SELECT lists KZL_UNT_LINK, the GUID and the ACL in a different order from
				// the other managers. Only the column names in the statement tie them to dto
				// fields, not their position.
				var result = this.Read(@"
                    SELECT [KZL_NL_BEZ], [KZL_NL_ID], [KZL_NL_NR], [KZL_UNT_LINK], [KZL_NL_GUID], [KZL_NL_ACL],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_KZL_NL]",
					filterExpressions == null ? null : filterExpressions.ToArray());

				recScope.SetScopeReturnValue(result.Count);
				return result;
			}
		}

		/// <summary>
		/// Insert an entry.
		/// </summary>
		/// <param name='dto'>
		/// Object to insert.
		/// </param>
		public override void Insert(Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch dto)
		{
			using(DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.BranchDataModelManagerModule.Insert))
			{
				dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// With no branch ID given, fn_dms_GenerateId is called again with a fresh GUID for
				// as long as the candidate already exists in KZL_NL_ID. The INSERT columns and
				// VALUES here follow the same order as the SELECT and must stay aligned with each
				// other.
				var newId = Insert(@"
                    DECLARE @NEW_ID varchar(10);
                    SET @NEW_ID = @KZL_NL_ID;
                    IF @NEW_ID is NULL
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        WHILE(EXISTS(SELECT 1 FROM [dbo].[N_KZL_NL] WHERE [KZL_NL_ID] = @NEW_ID))
                        BEGIN
                            SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        END;
                    END;

                    INSERT INTO [dbo].[N_KZL_NL]
                            ([KZL_NL_ID], 
                            [KZL_NL_BEZ], [KZL_NL_NR], [KZL_UNT_LINK], [KZL_NL_GUID], [KZL_NL_ACL], 
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                            @KZL_NL_BEZ, @KZL_NL_NR,  @KZL_UNT_LINK, @KZL_NL_GUID, @KZL_NL_ACL,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
					dto);

				// The selected @NEW_ID is written back as a string, so a caller sees the real key
				// even when the dto had none.
				dto.Identifier = newId.ToString();
			}
		}

		/// <summary>
		/// Update an existing entry.
		/// </summary>
		/// <param name='dto'>
		/// Object to update.
		/// </param>
		public override void Update(Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch dto)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.BranchDataModelManagerModule.Update))
			{
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// The WHERE clause uses SysRowId alone, so the dto must carry the stored value;
				// KZL_NL_ID itself can be rewritten by this statement.
				var updCnt = Update(@"
                    UPDATE [dbo].[N_KZL_NL]
                       SET [KZL_NL_BEZ] = @KZL_NL_BEZ, [KZL_NL_ID] = @KZL_NL_ID, [KZL_NL_NR] = @KZL_NL_NR, [KZL_UNT_LINK] = @KZL_UNT_LINK, 
                          [KZL_NL_GUID] = @KZL_NL_GUID, [KZL_NL_ACL] = @KZL_NL_ACL,
	                      [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
					dto);
				
				// A result of 0 means no row had that SysRowId. It is recorded but not surfaced to
				// the caller.
				recScope.SetScopeReturnValue(updCnt);
			}
		}

		/// <summary>
		/// Removes the matching entries.
		/// </summary>
		/// <param name='filterExpression'>
		/// Filter expression
		/// </param>
		public override int Delete(System.Linq.Expressions.Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IBranch, bool>> filterExpression)
		{
			using(var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.BranchDataModelManagerModule.Delete))
			{
				// The row count from the filtered delete is recorded, then returned.
				var delCnt = Delete(@"DELETE FROM [dbo].[N_KZL_NL]", filterExpression);
				recScope.SetScopeReturnValue(delCnt);
				return delCnt;
			}
		}
        #endregion
    }
}
