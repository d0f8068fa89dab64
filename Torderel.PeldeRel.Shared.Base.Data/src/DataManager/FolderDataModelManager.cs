/*
 * Reads, updates, inserts and deletes folder rows of table N_ARP_ORDNER for IFolder. The
 * DmsService attribute registers the class under the IFolder_DataManager argument. Each method
 * opens a recorder scope named after its operation and hands a fixed SQL text, plus the dto or
 * filter list, to the base class helpers. It then records the outcome in that scope. Update and
 * Insert stamp the dto with the current time before the SQL runs. Insert also assigns a new row id
 * and, when the dto has no folder number, lets the database pick the next free one.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    [DmsService(typeof(IFolder), Argument = "IFolder_DataManager")]
    public sealed class FolderDataModelManager : BaseDataModelManager<IFolder>
    {
        public override IDmsDataModelOperations<IFolder> QueryOperator(params Expression<Func<IFolder, bool>>[] filterExpressions)
        {
            // no chance to use specific overloaded operator due not using reporting context > custom database connection

            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IFolder> Read(params Expression<Func<IFolder, bool>>[] filterExpressions)
        {
            // The using block ties the recorder scope to the whole call, so the scope is disposed
            // even when the query throws.
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, FolderDataModelManagerModule.Read))
            {
                // A null filter list is passed on as null; any other list is passed as a copy. A
                // call with no filters at all gets an empty array from params, not null.
                var result = Read(
                    @"SELECT [ARP_ORDNER_ID]
                            ,[ARP_ORDNER_ACL]
                            ,[ARP_ORDNER_BEZ]
                            ,[ARP_BEREICH_LINK]
                            ,[SYSTIMESTAMP]
                            ,[ARP_BEREICH_BEZ]
                            ,[SYSMODIFYUSER]
                            ,[SYSINDEXSTATE]
                            ,[SYSROWID]
                      FROM [dbo].[N_ARP_ORDNER]",
                    filterExpressions != null ? filterExpressions.ToArray() : null);

                // A null result is recorded as -1, which keeps it apart from an empty read that
                // records 0.
                recorder.SetScopeReturnValue(result != null ? result.Count : -1);

                return result;
            }
        }

        public override void Update(IFolder dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, FolderDataModelManagerModule.Update))
            {
                // The timestamp is written onto the dto before the statement runs, so the stored
                // row and the caller's object carry the same time.
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // The row is matched by SYSROWID, so the dto must carry the row id it got from a
                // read or an insert. Assigning SYSROWID to itself leaves the key as it was.
                var rows = Update(@"
                    UPDATE [dbo].[N_ARP_ORDNER]
                       SET [ARP_ORDNER_ID] = @ARP_ORDNER_ID, [ARP_ORDNER_ACL] = @ARP_ORDNER_ACL, 
                           [ARP_ORDNER_BEZ] = @ARP_ORDNER_BEZ, [ARP_BEREICH_LINK] = @ARP_BEREICH_LINK, 
                           [ARP_BEREICH_BEZ] = @ARP_BEREICH_BEZ,
	                       [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, 
                           [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                // The value the Update helper returns is kept as the scope's return value.
                recorder.SetScopeReturnValue(rows);
            }
        }

        public override void Insert(IFolder dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, FolderDataModelManagerModule.Insert))
            {
                // Row id and timestamp are set first, so the insert writes them and the caller's
                // object holds them afterwards.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // The batch keeps a folder number the caller supplied. Only a null or zero number
                // makes it call p_dms_GetNextFreeARP_ORDNER_ID, whose return value becomes the
                // number. For example, ARP_ORDNER_ID 17 inserts 17, while ARP_ORDNER_ID 0 inserts
                // whatever the procedure returns. The final SELECT hands the number used back as
                // the call's result.
                var identifierValue = Insert(@"
                    DECLARE @NEW_ID INT;
                    SET @NEW_ID = @ARP_ORDNER_ID;

                    IF @NEW_ID IS NULL OR @NEW_ID = 0
                    BEGIN
                        EXEC @NEW_ID = [TORDEREL].p_dms_GetNextFreeARP_ORDNER_ID; 
                    END;
                    
                    INSERT INTO [dbo].[N_ARP_ORDNER]
                            ([ARP_ORDNER_ID], 
                             [ARP_ORDNER_ACL], [ARP_ORDNER_BEZ], [ARP_BEREICH_LINK], [ARP_BEREICH_BEZ],
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@NEW_ID, 
                             @ARP_ORDNER_ACL, @ARP_ORDNER_BEZ, @ARP_BEREICH_LINK, @ARP_BEREICH_BEZ,
		                     @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);

                    SELECT @NEW_ID;",
                    dto);

                // The number actually inserted goes into Identifier, so a caller that left it at
                // zero learns the assigned one. Convert.ToInt32 turns a null result into 0.
                dto.Identifier = Convert.ToInt32(identifierValue);
            }
        }

        public override int Delete(Expression<Func<IFolder, bool>> filterExpression)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, FolderDataModelManagerModule.Delete))
            {
                // The single filter is wrapped in a one-element array, the same list form Read
                // passes. The deleted count is recorded and also returned.
                var result = Delete(@"DELETE FROM [dbo].[N_ARP_ORDNER]", new[] { filterExpression });

                recorder.SetScopeReturnValue(result);

                return result;
            }
        }
    }

}
