/*
 * Reads, updates, inserts and deletes filing-register rows of the N_ARP_REGISTER table for
 * IRegister records through the inherited BaseDataModelManager overloads, each traced in a
 * DmsRecorder scope at EnterLeaveLevel3. Insert differs from the other managers: one SQL batch
 * either keeps the caller's ARP_REGISTER_ID or takes a new one from a stored procedure, inserts
 * the row and selects the id back. That id is then written into the record's Identifier. Update
 * renews the timestamp and finds the row through SYSROWID, which Insert assigns.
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
    [DmsService(typeof(IRegister), Argument = "IRegister_DataManager")]
    public sealed class RegisterDataModelManager : BaseDataModelManager<IRegister>
    {
        #region Methods

        /// <summary>Gets the query-operator - no SQL-statement is built here!</summary>
        /// <returns>An implementation of an query-operator-carrier.</returns>
        public override IDmsDataModelOperations<IRegister> QueryOperator(
            params Expression<Func<IRegister, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        /// <summary>Reads database records from N_ARP_REGISTER table.</summary>
        /// <remarks>This method ALWAYS gets one ProjectionResultObject!</remarks>
        /// <param name="filterExpressions">
        /// The filter expressions is/are a formulation of the where part of the SQL-statement with corresponding parameters.
        /// It could be Expressions or 'tupel objects'.
        /// </param>
        /// <returns>Returns a List of table-row-objects.</returns>
        public override IEnumerable<IRegister> Read(params Expression<Func<IRegister, bool>>[] filterExpressions)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, RegisterDataModelManagerModule.Read))
            {
                // Filters are copied into an Expression array, or passed on as null when the
                // caller explicitly passes a null array.
                IList<IRegister> retValue = Read(@"SELECT [ARP_REGISTER_ID]
                            ,[ARP_REGISTER_ACL]
                            ,[ARP_REGISTER_BEZ]
                            ,[ARP_ORDNER_LINK]
                            ,[SYSTIMESTAMP]
                            ,[SYSMODIFYUSER]
                            ,[SYSINDEXSTATE]
                            ,[SYSROWID]
                      FROM [dbo].[N_ARP_REGISTER]",
                    filterExpressions == null ? null : filterExpressions.ToArray<Expression>());

                // A null list is traced as -1, which keeps it apart from an empty result's 0; the
                // null itself is still returned to the caller.
                recorderScope.SetScopeReturnValue(retValue != null ? retValue.Count : -1);
                return retValue;
            }
        }

        /// <summary>Updates database record in N_ARP_REGISTER table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Update(IRegister dto)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, RegisterDataModelManagerModule.Update))
            {
                // The timestamp is renewed before the UPDATE so @SYSTIMESTAMP carries the new
                // value; SysRowId stays as read because it selects the row.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // ARP_REGISTER_ID is in the SET list, so an update can change a register's id
                // while the row is still found by SYSROWID.
                int retValue = Update(
                    @"
                    UPDATE [dbo].[N_ARP_REGISTER]
                       SET [ARP_REGISTER_ID] = @ARP_REGISTER_ID, [ARP_REGISTER_ACL] = @ARP_REGISTER_ACL, 
                           [ARP_REGISTER_BEZ] = @ARP_REGISTER_BEZ, [ARP_ORDNER_LINK] = @ARP_ORDNER_LINK, 
	                       [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, 
                           [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;",
                    dto);

                recorderScope.SetScopeReturnValue(retValue);
            }
        }

        /// <summary>Insert database record into N_ARP_REGISTER table.</summary>
        /// <param name="dto">Database record.</param>
        public override void Insert(IRegister dto)
        {
            using (DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, RegisterDataModelManagerModule.Insert))
            {
                // A new row id and the current local time are set before the batch runs so its
                // parameters carry them.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();

                // generate Insert script
                object newId = this.Insert(
                    @"
                    DECLARE @NEW_ID INT;
                    SET @NEW_ID = @ARP_REGISTER_ID;

                    IF @NEW_ID IS NULL OR @NEW_ID = 0
                    BEGIN
                        EXEC @NEW_ID = [TORDEREL].p_dms_GetNextFreeARP_REGISTER_ID; 
                    END;
                    
                    INSERT INTO [dbo].[N_ARP_REGISTER]
                            ([ARP_REGISTER_ID], 
                             [ARP_REGISTER_ACL], [ARP_REGISTER_BEZ], [ARP_ORDNER_LINK],
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                             @ARP_REGISTER_ACL, @ARP_REGISTER_BEZ, @ARP_ORDNER_LINK,
		                     @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
                    dto);

                // The batch's final SELECT returns the id actually inserted: a null or 0
                // @ARP_REGISTER_ID is replaced by the return value of
                // p_dms_GetNextFreeARP_REGISTER_ID, and any other value is kept. For example, id 0
                // with a procedure result of 42 gives a row and Identifier of 42, while id 7 gives
                // 7. Convert.ToInt32 turns a null object into 0 and throws for DBNull.
                dto.Identifier = Convert.ToInt32(newId);
            }
        }

        /// <summary>Deletes database records in N_ARP_REGISTER table.</summary>
        /// <param name="filterExpression">
        /// The filter expressions is a formulation of the where part of the SQL-statement with corresponding parameters.
        /// </param>
        /// <returns>Number of rows effected.</returns>
        public override int Delete(Expression<Func<IRegister, bool>> filterExpression)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.EnterLeaveLevel3, RegisterDataModelManagerModule.Delete))
            {
                // The single filter goes to the base Delete as a one-element Expression array; the
                // statement has no WHERE clause of its own.
                int retValue = this.Delete(@"DELETE FROM [dbo].[N_ARP_REGISTER]", new Expression[] { filterExpression });
                recorderScope.SetScopeReturnValue(retValue);
                return retValue;
            }
        }

        #endregion
    }
}
