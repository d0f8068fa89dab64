/*
 * Reads and writes cost centres in the N_KZL_KST table by passing a fixed SQL statement and the
 * dto or filters to the matching BaseDataModelManager helper. Each operation runs inside a
 * DmsRecorder scope tagged with the cost-centre op code, and Read, Update and Delete store their
 * row count there. Insert gives the dto a fresh SysRowId and timestamp before its SQL runs. Update
 * later finds the row by that SysRowId, so a dto must come from Insert or Read before Update can
 * match it.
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

	[Torderel.PeldeRel.Shared.Interfaces.DmsServiceAttribute(typeof(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre), Argument = "ICostCentre_DataManager")]
	public sealed class CostCentreDataModelManager : BaseDataModelManager<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre>
	{


        #region mandatory overrides
        public override IDmsDataModelOperations<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre> QueryOperator(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

		/// <summary>
		/// Read a list.
		/// </summary>
		/// <param name='filterExpressions'>
		/// Filter expressions (will be applied as wildcard combined to 'AND' query).
		/// </param>
		public override IEnumerable<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre> Read(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre, bool>>[] filterExpressions)
		{
			// The using block disposes the scope even if the query throws; in that case
			// SetScopeReturnValue is never reached and no count is stored.
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CostCentreDataModelManagerModule.Read))
			{
				// Calling Read() with no arguments gives an empty params array, not null. A null
				// array reaches the base unchanged only when a caller passes null explicitly; any
				// other array is copied by ToArray first.
				var result = this.Read(@"
                    SELECT [KZL_KST_BEZ], [KZL_KST_ID], [KZL_KST_NR], 
                            [KZL_KST_ACL], [KZL_KST_GUID],
                            [KZL_UNT_LINK],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_KZL_KST]",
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
		public override void Insert(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre dto)
		{
			using(DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CostCentreDataModelManagerModule.Insert))
			{
				dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// When @KZL_KST_ID is NULL, the batch calls fn_dms_GenerateId with a new GUID and
				// repeats until the value is not yet in the table; a supplied ID is inserted as
				// is. The INSERT column list and the VALUES list are paired by position, so they
				// must keep the same order.
				var newId = Insert(@"
                    DECLARE @NEW_ID varchar(10);
                    SET @NEW_ID = @KZL_KST_ID;
                    IF @NEW_ID is NULL
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        WHILE(EXISTS(SELECT 1 FROM [dbo].[N_KZL_KST] WHERE [KZL_KST_ID] = @NEW_ID))
                        BEGIN
                            SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        END;
                    END;

                    INSERT INTO [dbo].[N_KZL_KST]
                            ([KZL_KST_ID], 
                            [KZL_KST_BEZ], [KZL_KST_NR], 
                            [KZL_KST_ACL], [KZL_KST_GUID],
                            [KZL_UNT_LINK],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                            @KZL_KST_BEZ, @KZL_KST_NR, 
                            @KZL_KST_ACL, @KZL_KST_GUID,
                            @KZL_UNT_LINK, 
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
					dto);

				// The ID returned by the final SELECT is stored as a string, whether it was
				// generated or supplied.
				dto.Identifier = newId.ToString();
			}
		}

		/// <summary>
		/// Update an existing entry.
		/// </summary>
		/// <param name='dto'>
		/// Object to update.
		/// </param>
		public override void Update(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre dto)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CostCentreDataModelManagerModule.Update))
			{
                // Only the timestamp is refreshed here. SysRowId must already hold the stored
                // row's value, because it is both the WHERE key and rewritten with itself.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				var updCnt = Update(@"
                    UPDATE [dbo].[N_KZL_KST]
                       SET [KZL_KST_BEZ] = @KZL_KST_BEZ, [KZL_KST_ID] = @KZL_KST_ID, [KZL_KST_NR] = @KZL_KST_NR, 
                           [KZL_KST_ACL] = @KZL_KST_ACL, [KZL_KST_GUID] = @KZL_KST_GUID,
                           [KZL_UNT_LINK] = @KZL_UNT_LINK, 
	                       [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
					dto);
				
				// A SysRowId that matches no row yields 0, which is only recorded; Update neither
				// returns the count nor throws.
				recScope.SetScopeReturnValue(updCnt);
			}
		}

		/// <summary>
		/// Removes the matching entries.
		/// </summary>
		/// <param name='filterExpression'>
		/// Filter expression
		/// </param>
		public override int Delete(System.Linq.Expressions.Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICostCentre, bool>> filterExpression)
		{
			using(var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CostCentreDataModelManagerModule.Delete))
			{
				// The filter goes to the base Delete with the bare statement, and the count it
				// returns is both recorded and passed back.
				var delCnt = Delete(@"DELETE FROM [dbo].[N_KZL_KST]", filterExpression);
				recScope.SetScopeReturnValue(delCnt);
				return delCnt;
			}
		}
        #endregion
    }
}
