/*
 * Reads, inserts, updates and deletes outbound document type rows of table N_PA_DOKUART for
 * IOutboundDocumentType. The class is registered under the IOutboundDocumentType_DataManager
 * argument. Every method wraps its work in a recorder scope named for the operation and passes a
 * fixed SQL text with the dto or filters to the base class helpers. Insert assigns a new row id,
 * and Insert and Update set the current time before the statement runs. The document number
 * PA_DOKUART_NR is always taken from the dto and never generated here.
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
    [DmsService(typeof(IOutboundDocumentType), Argument = "IOutboundDocumentType_DataManager")]
    public sealed class OutboundDocumentTypeDataModelManager : BaseDataModelManager<IOutboundDocumentType>
    {
        public override IDmsDataModelOperations<IOutboundDocumentType> QueryOperator(params Expression<Func<IOutboundDocumentType, bool>>[] filterExpressions)
        {
            // no chance to use specific overloaded operator due not using reporting context > custom database connection

            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IOutboundDocumentType> Read(params Expression<Func<IOutboundDocumentType, bool>>[] filterExpressions)
        {
            // The using block ends the recorder scope whether the read succeeds or throws.
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundDocumentTypeDataModelManagerModule.Read))
            {
                // The filter array is copied before it is passed on, and a null list is passed as
                // null.
                var result = Read(@"
                    SELECT  [PA_DOKUART_NR], [PA_DOKUART_BEZ], [PA_DOKUART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_PA_DOKUART]",
                        filterExpressions != null ? filterExpressions.ToArray() : null);

                // The count of rows read is kept as the scope's return value.
                recorder.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        public override void Insert(IOutboundDocumentType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundDocumentTypeDataModelManagerModule.Insert))
            {
                // Row id and timestamp go onto the dto before the insert, so the stored row and
                // the caller's object agree. No scope value is recorded for this operation.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // PA_DOKUART_NR, PA_DOKUART_BEZ and PA_DOKUART_GUID all come from the dto as
                // given. The statement returns no generated value.
                Insert(@"
                    INSERT INTO [dbo].[N_PA_DOKUART]
                            ([PA_DOKUART_NR], [PA_DOKUART_BEZ], [PA_DOKUART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@PA_DOKUART_NR, @PA_DOKUART_BEZ, @PA_DOKUART_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        public override void Update(IOutboundDocumentType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundDocumentTypeDataModelManagerModule.Update))
            {
                // Each update refreshes the timestamp on the caller's dto as well as in the row.
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // SYSROWID selects the row, so a dto without the id it was read or inserted with
                // matches no row.
                var rows = Update(@"
                    UPDATE [dbo].[N_PA_DOKUART]
                    SET [PA_DOKUART_NR] = @PA_DOKUART_NR, [PA_DOKUART_BEZ] = @PA_DOKUART_BEZ, [PA_DOKUART_GUID] = @PA_DOKUART_GUID,
                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                // The Update helper's result is recorded in the scope.
                recorder.SetScopeReturnValue(rows);
            }
        }

        public override int Delete(Expression<Func<IOutboundDocumentType, bool>> filterExpression)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, OutboundDocumentTypeDataModelManagerModule.Delete))
            {
                // The filter is placed in a one-element array, the list form Read also uses. The
                // resulting count is both recorded and returned.
                var result = Delete(@"DELETE FROM [dbo].[N_PA_DOKUART]", new[] { filterExpression });

                recorder.SetScopeReturnValue(result);

                return result;
            }
        }
    }

}
