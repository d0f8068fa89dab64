/*
 * Reads, inserts, updates and deletes inbound type rows of table N_PE_ART for IInboundType. The
 * class is registered under the IInboundType_DataManager argument. Each method opens a recorder
 * scope for its operation and runs a fixed SQL text through the base class helpers with the dto or
 * filter list. A count is recorded where the helper returns one. Insert assigns a new row id, and
 * Insert and Update stamp the dto with the current time first. Updates locate their row by
 * SYSROWID.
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
    [DmsService(typeof(IInboundType), Argument = "IInboundType_DataManager")]
    public sealed class InboundTypeDataModelManager : BaseDataModelManager<IInboundType>
    {
        public override IDmsDataModelOperations<IInboundType> QueryOperator(params Expression<Func<IInboundType, bool>>[] filterExpressions)
        {
            // no chance to use specific overloaded operator due not using reporting context > custom database connection

            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IInboundType> Read(params Expression<Func<IInboundType, bool>>[] filterExpressions)
        {
            // The using block closes the recorder scope on every exit from the read.
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundTypeDataModelManagerModule.Read))
            {
                // A null filter list is passed as null; any other list is passed as a copy.
                var result = Read(@"
                    SELECT  [PE_ART_BEZ], [PE_ART_AKTIV], [PE_ART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_PE_ART]",
                        filterExpressions != null ? filterExpressions.ToArray() : null);

                // The number of rows read is recorded before the list is returned.
                recorder.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        public override void Insert(IInboundType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundTypeDataModelManagerModule.Insert))
            {
                // Row id and timestamp are assigned before the insert, so the row and the caller's
                // dto carry the same values. Inserts record no scope value.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // All columns, PE_ART_GUID included, are taken from the dto. SQL generates no key
                // and nothing is read back.
                Insert(@"
                    INSERT INTO [dbo].[N_PE_ART]
                            ([PE_ART_BEZ], [PE_ART_AKTIV], [PE_ART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@PE_ART_BEZ, @PE_ART_AKTIV, @PE_ART_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        public override void Update(IInboundType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundTypeDataModelManagerModule.Update))
            {
                // A fresh timestamp is set on every update, also on the caller's object.
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // SYSROWID identifies the row, so the dto must carry the id it was read or
                // inserted with.
                var rows = Update(@"
                    UPDATE [dbo].[N_PE_ART]
                    SET [PE_ART_BEZ] = @PE_ART_BEZ, [PE_ART_AKTIV] = @PE_ART_AKTIV, [PE_ART_GUID] = @PE_ART_GUID,
                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                recorder.SetScopeReturnValue(rows);
            }
        }

        public override int Delete(Expression<Func<IInboundType, bool>> filterExpression)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundTypeDataModelManagerModule.Delete))
            {
                // The single filter is wrapped in an array in the form Read uses. The returned
                // count is recorded and handed back.
                var result = Delete(@"DELETE FROM [dbo].[N_PE_ART]", new[] { filterExpression });

                recorder.SetScopeReturnValue(result);

                return result;
            }
        }
    }

}
