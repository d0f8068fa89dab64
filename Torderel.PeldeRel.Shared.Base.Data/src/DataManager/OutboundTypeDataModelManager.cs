/*
 * Reads, inserts, updates and deletes outbound type rows of table N_PA_ART for IOutboundType. The
 * class is registered under the IOutboundType_DataManager argument. Each method opens a recorder
 * scope for its operation and runs a fixed SQL text through the base class helpers, passing the
 * dto or filter list. A count is recorded where the helper returns one. Insert gives the dto a new
 * row id, and both Insert and Update stamp it with the current time before the SQL runs. Updates
 * find their row by SYSROWID.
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
    [DmsService(typeof(IOutboundType), Argument = "IOutboundType_DataManager")]
    public sealed class OutboundTypeDataModelManager : BaseDataModelManager<IOutboundType>
    {
        public override IDmsDataModelOperations<IOutboundType> QueryOperator(params Expression<Func<IOutboundType, bool>>[] filterExpressions)
        {
            // no chance to use specific overloaded operator due not using reporting context > custom database connection

            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IOutboundType> Read(params Expression<Func<IOutboundType, bool>>[] filterExpressions)
        {
            // The using block closes the recorder scope on every exit, including an exception
            // thrown by the query.
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundTypeDataModelManagerModule.Read))
            {
                // A null filter list stays null; otherwise a copy of the array is handed on.
                var result = Read(@"
                    SELECT  [PA_ART_BEZ], [PA_ART_AKTIV], [PA_ART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_PA_ART]",
                        filterExpressions != null ? filterExpressions.ToArray() : null);

                // The number of rows read becomes the scope's return value before the list goes
                // back to the caller.
                recorder.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        public override void Insert(IOutboundType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundTypeDataModelManagerModule.Insert))
            {
                // Row id and timestamp are set on the dto before the insert, so the row stores
                // them and the caller's object reflects them. No scope value is recorded for
                // inserts.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // Every column, including PA_ART_GUID, is taken from the dto. No key is generated
                // in SQL and nothing is read back.
                Insert(@"
                    INSERT INTO [dbo].[N_PA_ART]
                            ([PA_ART_BEZ], [PA_ART_AKTIV], [PA_ART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@PA_ART_BEZ, @PA_ART_AKTIV, @PA_ART_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        public override void Update(IOutboundType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundTypeDataModelManagerModule.Update))
            {
                // Every update sets a fresh timestamp, and the caller's dto keeps it too.
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // The row is located by SYSROWID, so the dto must carry the id it was read or
                // inserted with.
                var rows = Update(@"
                    UPDATE [dbo].[N_PA_ART]
                    SET [PA_ART_BEZ] = @PA_ART_BEZ, [PA_ART_AKTIV] = @PA_ART_AKTIV, [PA_ART_GUID] = @PA_ART_GUID,
                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                recorder.SetScopeReturnValue(rows);
            }
        }

        public override int Delete(Expression<Func<IOutboundType, bool>> filterExpression)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundTypeDataModelManagerModule.Delete))
            {
                // The one filter is wrapped in an array to match the list form used by Read. The
                // helper's count is recorded and returned.
                var result = Delete(@"DELETE FROM [dbo].[N_PA_ART]", new[] { filterExpression });

                recorder.SetScopeReturnValue(result);

                return result;
            }
        }
    }

}
