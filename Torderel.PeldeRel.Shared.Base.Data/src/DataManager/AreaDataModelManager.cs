/*
 * Reads, inserts, updates and deletes business-area records in the N_ARP_BEREICH table by handing
 * fixed SQL text to the generic base methods. The base methods add parameters from the record's
 * mapped properties, run the command on the shared connection and trace the call. Each public
 * method opens its own recorder scope and records a count or result, so every operation appears in
 * the trace twice: once here and once in the base. Insert fills SysRowId and SysTimeStamp before
 * the statement runs, because the SQL reads them as parameters.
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
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    [DmsService(typeof(IArea), Argument = "IArea_DataManager")]
    public sealed class AreaDataModelManager : BaseDataModelManager<IArea>
    {
        public override IDmsDataModelOperations<IArea> QueryOperator(
            params Expression<Func<IArea, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IArea> Read(
            params Expression<Func<IArea, bool>>[] filterExpressions)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, AreaDataModelManagerModule.Read))
            {
                // filterExpressions?.ToArray() copies the array. A null array stays null, so the
                // base appends no WHERE clause and every row of the table is read.
                IList<IArea> returnValue = Read(
                    @"
                    SELECT [ARP_BEREICH_ID], [ARP_BEREICH_ACL], [ARP_BEREICH_BEZ], [ARP_BEREICH_BEZ_DMS]
                           ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_ARP_BEREICH]",
                    filterExpressions: filterExpressions?.ToArray());

                scope.SetScopeReturnValue(returnValue?.Count ?? -1);

                return returnValue;
            }
        }

        public override void Insert(IArea dto)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, AreaDataModelManagerModule.Insert))
            {
                // Both values are set before the statement is built, because the base turns every
                // mapped property, these included, into a parameter.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // A null or zero ARP_BEREICH_ID lets the stored procedure pick the next free id,
                // and any other value is inserted as given. SELECT @NEW_ID makes the id actually
                // used the scalar result. For example, a record with id 0 gets the procedure's
                // value, and that value is written back into Identifier below.
                object newId = this.Insert(
                    @"
                    DECLARE @NEW_ID INT;
                    SET @NEW_ID = @ARP_BEREICH_ID;

                    IF @NEW_ID IS NULL OR @NEW_ID = 0
                    BEGIN
                        EXEC @NEW_ID = [TORDEREL].p_dms_GetNextFreeARP_BEREICH_ID; 
                    END;
                    
                    INSERT INTO [dbo].[N_ARP_BEREICH]
                            ([ARP_BEREICH_ID], 
                            [ARP_BEREICH_ACL], [ARP_BEREICH_BEZ], [ARP_BEREICH_BEZ_DMS],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                            @ARP_BEREICH_ACL, @ARP_BEREICH_BEZ, @ARP_BEREICH_BEZ_DMS,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;"
                    , dto);

                dto.Identifier = Convert.ToInt32(newId);
            }
        }

        public override void Update(IArea dto)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, AreaDataModelManagerModule.Update))
            {
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // The row is found by SYSROWID, which is set to its own value. The count is 0 when
                // no row has that id, and in that case the base leaves the record's state flags
                // unchanged.
                int returnValue = this.Update(
                    @"
                    UPDATE [dbo].[N_ARP_BEREICH]
                       SET [ARP_BEREICH_ID] = @ARP_BEREICH_ID, [ARP_BEREICH_ACL] = @ARP_BEREICH_ACL, [ARP_BEREICH_BEZ] = @ARP_BEREICH_BEZ, 
                            [ARP_BEREICH_BEZ_DMS] = @ARP_BEREICH_BEZ_DMS,
	                      [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                scope.SetScopeReturnValue(returnValue);
            }
        }

        public override int Delete(
            Expression<Func<IArea, bool>> filterExpression)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, AreaDataModelManagerModule.Delete))
            {
                // The base turns the single filter into the WHERE clause. If the conversion yields
                // no clause, the statement runs without one and removes every row of the table.
                int returnValue = this.Delete(
                    @"DELETE FROM [dbo].[N_ARP_BEREICH]",
                    filterExpression);

                scope.SetScopeReturnValue(returnValue);

                return returnValue;
            }
        }

    }
}
