/*
 * Maps subject groups to the N_KZL_SACHGEBIET table through the base class SQL helpers, wrapping
 * each call in a recorder scope with the subject-group op code. Insert assigns a new SysRowId and
 * timestamp and writes the inserted ID back onto the dto. Read, Update and Delete record how many
 * rows they touched. Update matches the stored row only by SysRowId, so it relies on a dto that
 * was read or inserted beforehand.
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

	[Torderel.PeldeRel.Shared.Interfaces.DmsServiceAttribute(typeof(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup), Argument = "ISubjectGroup_DataManager")]
	public sealed class SubjectGroupDataModelManager : BaseDataModelManager<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup>
	{


        #region mandatory overrides
		public override IDmsDataModelOperations<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup> QueryOperator(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup, bool>>[] filterExpressions)
		{
			throw new NotImplementedException("query-operator NOT implemented!");
		}

		/// <summary>
		/// Read a list.
		/// </summary>
		/// <param name='filterExpressions'>
		/// Filter expressions (will be applied as wildcard combined to 'AND' query).
		/// </param>
		public override IEnumerable<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup> Read(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup, bool>>[] filterExpressions)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, Data.OpCodes.SubjectGroupDataModelManagerModule.Read))
			{
				// Filters are forwarded as a copied array, or as null when the caller passed null.
				// If the query throws, the using block still closes the scope, but no count is
				// set.
				var result = this.Read(@"
                    SELECT [KZL_SG_BEZ], [KZL_SG_ID], [KZL_SG_NR], 
                            [KZL_SG_ACL], [KZL_SG_GUID],
                            [KZL_UNT_LINK],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_KZL_SACHGEBIET]",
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
		public override void Insert(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup dto)
		{
			using(DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.SubjectGroupDataModelManagerModule.Insert))
			{
				// Both values are set before the SQL runs, so the @SYSROWID and @SYSTIMESTAMP
				// parameters taken from the dto carry them into the insert.
				dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// A NULL @KZL_SG_ID triggers the loop: each pass asks fn_dms_GenerateId for a
				// value from a new GUID and stops at the first one not already used in KZL_SG_ID.
				// A non-null ID skips generation entirely. Keep the INSERT columns and VALUES in
				// the same order.
				var newId = Insert(@"
                    DECLARE @NEW_ID varchar(10);
                    SET @NEW_ID = @KZL_SG_ID;
                    IF @NEW_ID is NULL
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        WHILE(EXISTS(SELECT 1 FROM [dbo].[N_KZL_SACHGEBIET] WHERE [KZL_SG_ID] = @NEW_ID))
                        BEGIN
                            SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        END;
                    END;

                    INSERT INTO [dbo].[N_KZL_SACHGEBIET]
                            ([KZL_SG_ID], 
                            [KZL_SG_BEZ], [KZL_SG_NR], 
                            [KZL_SG_ACL], [KZL_SG_GUID],
                            [KZL_UNT_LINK],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                            @KZL_SG_BEZ, @KZL_SG_NR, 
                            @KZL_SG_ACL, @KZL_SG_GUID, 
                            @KZL_UNT_LINK, 
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
					dto);

				// The generated or supplied ID comes back as the single selected value and becomes
				// the dto's string Identifier.
				dto.Identifier = newId.ToString();
			}
		}

		/// <summary>
		/// Update an existing entry.
		/// </summary>
		/// <param name='dto'>
		/// Object to update.
		/// </param>
		public override void Update(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup dto)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.SubjectGroupDataModelManagerModule.Update))
			{
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// KZL_SG_ID may be changed like any other column, while SYSROWID is set to the
				// value it was matched on, so the row key stays the same.
				var updCnt = Update(@"
                    UPDATE [dbo].[N_KZL_SACHGEBIET]
                       SET [KZL_SG_BEZ] = @KZL_SG_BEZ, [KZL_SG_ID] = @KZL_SG_ID, [KZL_SG_NR] = @KZL_SG_NR, 
                            [KZL_SG_ACL] = @KZL_SG_ACL, [KZL_SG_GUID] = @KZL_SG_GUID,
                            [KZL_UNT_LINK] = @KZL_UNT_LINK, 
	                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
					dto);
				
				// Zero updated rows is not treated as an error; the count is only kept in the
				// recorder scope.
				recScope.SetScopeReturnValue(updCnt);
			}
		}

		/// <summary>
		/// Removes the matching entries.
		/// </summary>
		/// <param name='filterExpression'>
		/// Filter expression
		/// </param>
		public override int Delete(System.Linq.Expressions.Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ISubjectGroup, bool>> filterExpression)
		{
			using(var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.SubjectGroupDataModelManagerModule.Delete))
			{
				// The number of removed rows is recorded and also returned to the caller.
				var delCnt = Delete(@"DELETE FROM [dbo].[N_KZL_SACHGEBIET]", filterExpression);
				recScope.SetScopeReturnValue(delCnt);
				return delCnt;
			}
		}
        #endregion
    }
}
