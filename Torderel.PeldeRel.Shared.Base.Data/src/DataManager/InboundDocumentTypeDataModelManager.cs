/*
 * Reads, inserts, updates and deletes inbound document type rows of table N_PE_DOKUART for
 * IInboundDocumentType. The class is registered under the IInboundDocumentType_DataManager
 * argument. Each method opens a recorder scope for its operation and passes a fixed SQL text with
 * the dto or filters to the base class helpers. Insert gives the dto a new row id, and Insert and
 * Update set the current time before the SQL runs. Besides number, name and GUID, every statement
 * also carries the PE_DOKUART_FRI_CHECK column.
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
    [DmsService(typeof(IInboundDocumentType), Argument = "IInboundDocumentType_DataManager")]
    public sealed class InboundDocumentTypeDataModelManager : BaseDataModelManager<IInboundDocumentType>
    {
        public override IDmsDataModelOperations<IInboundDocumentType> QueryOperator(params Expression<Func<IInboundDocumentType, bool>>[] filterExpressions)
        {
            // no chance to use specific overloaded operator due not using reporting context > custom database connection

            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IInboundDocumentType> Read(params Expression<Func<IInboundDocumentType, bool>>[] filterExpressions)
        {
            // The using block ends the recorder scope whether the read completes or throws.
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundDocumentTypeDataModelManagerModule.Read))
            {
                // PE_DOKUART_FRI_CHECK is read along with the other columns. The filter list is
                // copied, and a null list stays null.
                var result = Read(@"
                    SELECT  [PE_DOKUART_FRI_CHECK], [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                        FROM [dbo].[N_PE_DOKUART]",
                        filterExpressions != null ? filterExpressions.ToArray() : null);

                // The count of rows read is kept as the scope's return value.
                recorder.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        public override void Insert(IInboundDocumentType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundDocumentTypeDataModelManagerModule.Insert))
            {
                // Row id and timestamp are set before the insert, so the stored row and the
                // caller's dto match. No scope value is recorded for inserts.
                dto.SysRowId = GetNewSysRowId();
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // All four type columns, including PE_DOKUART_FRI_CHECK and PE_DOKUART_NR, come
                // straight from the dto. No number is generated and nothing is returned.
                Insert(@"
                    INSERT INTO [dbo].[N_PE_DOKUART]
                            ([PE_DOKUART_FRI_CHECK], [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_GUID],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                        VALUES
                            (@PE_DOKUART_FRI_CHECK, @PE_DOKUART_NR, @PE_DOKUART_BEZ, @PE_DOKUART_GUID,
		                    @SYSTIMESTAMP, @SYSMODIFYUSER, @SYSINDEXSTATE, @SYSROWID);",
                    dto);
            }
        }

        public override void Update(IInboundDocumentType dto)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundDocumentTypeDataModelManagerModule.Update))
            {
                // Every update writes a fresh timestamp to the dto and the row.
                dto.SysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                // The row is chosen by SYSROWID, so the dto needs the id it was read or inserted
                // with. All four type columns are overwritten from the dto.
                var rows = Update(@"
                    UPDATE [dbo].[N_PE_DOKUART]
                    SET [PE_DOKUART_FRI_CHECK] = @PE_DOKUART_FRI_CHECK, [PE_DOKUART_NR] = @PE_DOKUART_NR, [PE_DOKUART_BEZ] = @PE_DOKUART_BEZ, [PE_DOKUART_GUID] = @PE_DOKUART_GUID,
                        [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSINDEXSTATE] = @SYSINDEXSTATE, [SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;"
                    , dto);

                // The Update helper's result is recorded in the scope.
                recorder.SetScopeReturnValue(rows);
            }
        }

        public override int Delete(Expression<Func<IInboundDocumentType, bool>> filterExpression)
        {
            using (var recorder = DmsRecorder.RecordScope(Reasons.Debugging, InboundDocumentTypeDataModelManagerModule.Delete))
            {
                // The one filter goes into an array matching the form Read uses. The count is
                // recorded and returned.
                var result = Delete(@"DELETE FROM [dbo].[N_PE_DOKUART]", new[] { filterExpression });

                recorder.SetScopeReturnValue(result);

                return result;
            }
        }
    }

}
