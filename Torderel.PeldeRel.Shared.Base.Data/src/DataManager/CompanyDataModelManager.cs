/*
 * Stores companies in the N_KZL_UNTERNEHMEN table through the inherited SQL helpers, each inside a
 * recorder scope for the company module. Unlike the string-keyed managers, the company key is an
 * INT: Insert either keeps the given number or asks fn_dms_GetNextFree_KZL_UNT_ID for one, then
 * writes it back as an int. Read, Update and Delete record their row counts. Update matches on
 * SysRowId.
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

	[Torderel.PeldeRel.Shared.Interfaces.DmsServiceAttribute(typeof(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany), Argument = "ICompany_DataManager")]
	public sealed class CompanyDataModelManager : BaseDataModelManager<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany>
	{


        #region mandatory overrides
		public override IDmsDataModelOperations<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany> QueryOperator(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany, bool>>[] filterExpressions)
		{
			throw new NotImplementedException("query-operator NOT implemented!");
		}

		/// <summary>
		/// Read a list.
		/// </summary>
		/// <param name='filterExpressions'>
		/// Filter expressions (will be applied as wildcard combined to 'AND' query).
		/// </param>
		public override IEnumerable<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany> Read(params Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany, bool>>[] filterExpressions)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CompanyDataModelManagerModule.Read))
			{
				// Filters are copied with ToArray, or passed as null when the caller explicitly
				// passed null. The count is stored only after the query returns.
				var result = this.Read(@"
                    SELECT [KZL_UNT_ID], [KZL_UNT_BEZ], [KZL_UNT_HKZ], [KZL_UNT_NR], [KZL_UNT_GUID], [KZL_UNT_ACL],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_KZL_UNTERNEHMEN]",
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
		public override void Insert(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany dto)
		{
			using(DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CompanyDataModelManagerModule.Insert))
			{
				// The new row ID and timestamp must be on the dto before Insert, because the SQL
				// reads them as parameters.
				dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // A KZL_UNT_ID of NULL or 0 makes the batch use fn_dms_GetNextFree_KZL_UNT_ID; any
                // other value, such as 42, is inserted as given. No existence loop runs here, so
                // the supplied or returned number is used directly.
                var newId = Insert(@"
                    DECLARE @NEW_ID INT;
                    SET @NEW_ID = @KZL_UNT_ID;
                    IF @NEW_ID IS NULL OR @NEW_ID = 0
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GetNextFree_KZL_UNT_ID();
                    END;
                    
                    INSERT INTO [dbo].[N_KZL_UNTERNEHMEN]
                            ([KZL_UNT_ID], 
                            [KZL_UNT_BEZ], [KZL_UNT_HKZ], [KZL_UNT_NR], [KZL_UNT_GUID], [KZL_UNT_ACL],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                            @KZL_UNT_BEZ, @KZL_UNT_HKZ, @KZL_UNT_NR, @KZL_UNT_GUID, @KZL_UNT_ACL,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
					dto);

				// The selected @NEW_ID comes back as a scalar object, and Convert.ToInt32 turns it
				// into the integer Identifier.
				dto.Identifier = Convert.ToInt32(newId);
			}
		}

		/// <summary>
		/// Update an existing entry.
		/// </summary>
		/// <param name='dto'>
		/// Object to update.
		/// </param>
		public override void Update(Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany dto)
		{
			using (var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CompanyDataModelManagerModule.Update))
			{
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
				// SysRowId is the only match key and is written back unchanged, while KZL_UNT_ID
				// may be set to a new number like the other columns.
				var updCnt = Update(@"
                    UPDATE [dbo].[N_KZL_UNTERNEHMEN]
                       SET [KZL_UNT_ID] = @KZL_UNT_ID, [KZL_UNT_BEZ] = @KZL_UNT_BEZ, [KZL_UNT_HKZ] = @KZL_UNT_HKZ, 
                            [KZL_UNT_NR] = @KZL_UNT_NR, [KZL_UNT_GUID] = @KZL_UNT_GUID, [KZL_UNT_ACL] = @KZL_UNT_ACL,
	                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
					dto);
				
				// When no row carries the dto's SysRowId, the count is 0; it is recorded here and
				// not returned.
				recScope.SetScopeReturnValue(updCnt);
			}
		}

		/// <summary>
		/// Removes the matching entries.
		/// </summary>
		/// <param name='filterExpression'>
		/// Filter expression
		/// </param>
		public override int Delete(System.Linq.Expressions.Expression<Func<Torderel.PeldeRel.Shared.Interfaces.DomainModel.ICompany, bool>> filterExpression)
		{
			using(var recScope = DmsRecorder.RecordScope(Reasons.Datamanager, OpCodes.CompanyDataModelManagerModule.Delete))
			{
				// The base Delete applies the filter to this statement; the resulting count is
				// recorded and returned.
				var delCnt = Delete(@"DELETE FROM [dbo].[N_KZL_UNTERNEHMEN]", filterExpression);
				recScope.SetScopeReturnValue(delCnt);
				return delCnt;
			}
		}
        #endregion
    }
}
