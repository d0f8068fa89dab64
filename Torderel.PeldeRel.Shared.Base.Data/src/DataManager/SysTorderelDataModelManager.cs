/*
 * Reads and updates the single settings row in [dbo].[SYS_TORDEREL] as an ISysTorderel and is
 * registered as a DMS service for that type. Read opens its own command on the connection
 * handler's connection and transaction, maps at most one row and marks it with history state
 * flags. Update raises an early sync date to a minimum, then rewrites every row whose
 * SYSINDEXSTATE is at most 65000. If any row changed, it swaps the modify flag for the history
 * flag. Both methods use the same SYSINDEXSTATE bound, so the row Read returns is always among the
 * rows Update writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

#nullable disable

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Gets an <see cref="ISysTorderel" /> instance via provided SQL script.
    /// </summary>
    [DmsService(typeof(ISysTorderel), Argument = "ISysTorderel_DataManager")]
    public sealed class SysTorderelDataModelManager : BaseDataModelManager<ISysTorderel>
    {
        /// <inheritdoc />
        public override IDmsDataModelOperations<ISysTorderel> QueryOperator(
            params Expression<Func<ISysTorderel, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        /// <inheritdoc />
        public override IEnumerable<ISysTorderel> Read(
            params Expression<Func<ISysTorderel, bool>>[] filterExpressions)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                SysTorderelDataModelManagerModule.Read);

            try
            {
                IList<ISysTorderel> collection = new List<ISysTorderel>();
                // Connection, command and reader are all using declarations, so they are disposed
                // in reverse order when the try block is left, including when an exception is
                // thrown.
                using var connection = DataModelConnectionManager.GetConnectionHandler();
                // TOP 1 with ORDER BY SYSTIMESTAMP DESC returns the newest row whose SYSINDEXSTATE
                // is at most 65000, and the command joins whatever transaction the handler holds.
                using var command = new SqlCommand(
                @"SELECT TOP 1 [FACH], [STAMMDATEN], [DDMA_ABLAGEMASKE], [TORDEREL_VERSION], 
                            --[FUB_PA_MUSS_CHECK], [FUB_PE_MUSS_CHECK], 
                            [FUB_POSTAUS_CHECK], [FUB_POSTEIN_CHECK], [BUILD], [PA_READONLY_CHECK], [PA_ZENTRAL_CHECK],
                            [STANDARD_KST], [STANDARD_NL], [STANDARD_SACHGEBIET], [STANDARD_UNTERNEHMEN], [ORDER_MA], [PHX_UEBERNAHME_DATUM], 
                            [SCHEME], [PH_MANDANT_ID], [PH_MANDANT_NR], [PH_MANDANT_BEZ], [PH_AUFTRAG_AJ_NR],
                            [PH_AUFTRAG_BEZ], [FREMDAKTEN], [COPYGERBEZEICHNUNG1], [MOBILE_EXTENSION], [GUID_ID_ABGLEICH],
                            [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                        FROM [dbo].[SYS_TORDEREL]
                        WHERE SYSINDEXSTATE <= 65000
                        ORDER BY [SYSTIMESTAMP] DESC;",
                    connection.SqlConnection,
                    connection.SqlTransaction);

                using var reader = command.ExecuteReader(CommandBehavior.Default);

                // The break after the first Add means at most one object is returned, even if the
                // query text is changed to yield more rows; an empty table gives an empty list.
                while (reader.Read())
                {
                    var dto = DataMappingService.MapToDto<ISysTorderel, SqlDataReader>(reader);
                    // The mapped object is flagged Proxy_History and cleared of Proxy_HistoryFlush
                    // before the caller sees it. A null from the mapper skips both calls but is
                    // still added, giving a count of 1.
                    dto?.AsStateAlterable().SetState(AlterStates.Proxy_History);
                    dto?.AsStateAlterable().RemoveState(AlterStates.Proxy_HistoryFlush);

                    collection.Add(dto);
                    break;
                }

                rs.SetScopeReturnValue(collection.Count);
                return collection;
            }
            catch (Exception exception)
            {
                // The error is recorded before it is wrapped, and the original exception travels
                // on as the inner exception of DmsDataAccessException.
                DmsRecorder.RecordError(
                    SysTorderelDataModelManagerModule.Read,
                    exception);
                throw new DmsDataAccessException(
                    $"Error while reading data transfer object with filter expression. {filterExpressions.Flatten()}",
                    exception);
            }
        }

        /// <inheritdoc />
        public override void Insert(
            ISysTorderel sysTorderel)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public override void Update(
        ISysTorderel dto)
        {
            using var rs = DmsRecorder.RecordScope(
                Reasons.Information,
                SysTorderelDataModelManagerModule.Update);

            dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
            // 1753-01-01 is the earliest value accepted by SQL Server's datetime type. A default
            // DateTime.MinValue (0001-01-01) would fall outside that range, so it is raised to
            // 1753-01-01 before the update.
            var minDateTime = new DateTime(1753, 1, 1);
            if (dto.CaseFileSyncDate < minDateTime)
            {
                dto.CaseFileSyncDate = minDateTime;
            }

            // No row id is used: every row with SYSINDEXSTATE at most 65000 receives the same
            // values. For example, two such rows yield an affected count of 2.
            var affectedRecords = Update(
                @"UPDATE [dbo].[SYS_TORDEREL]
                        SET [FACH] = @FACH, [STAMMDATEN] = @STAMMDATEN, [DDMA_ABLAGEMASKE] = @DDMA_ABLAGEMASKE, 
                            [TORDEREL_VERSION] = @TORDEREL_VERSION, [FUB_POSTAUS_CHECK] = @FUB_POSTAUS_CHECK, 
                            --[FUB_PA_MUSS_CHECK] = @FUB_PA_MUSS_CHECK, [FUB_PE_MUSS_CHECK] = @FUB_PE_MUSS_CHECK, 
                            [FUB_POSTEIN_CHECK] = @FUB_POSTEIN_CHECK, [BUILD] = @BUILD, 
                            [PA_READONLY_CHECK] = @PA_READONLY_CHECK, [PA_ZENTRAL_CHECK] = @PA_ZENTRAL_CHECK,
                            [STANDARD_KST] = @STANDARD_KST, [STANDARD_NL] = @STANDARD_NL, 
                            [STANDARD_SACHGEBIET] = @STANDARD_SACHGEBIET, [STANDARD_UNTERNEHMEN] = @STANDARD_UNTERNEHMEN, 
                            [ORDER_MA] = @ORDER_MA, [SYSTIMESTAMP] = @SYSTIMESTAMP, [SYSMODIFYUSER] = @SYSMODIFYUSER, 
                            [SYSINDEXSTATE] = @SYSINDEXSTATE, [PHX_UEBERNAHME_DATUM] = @PHX_UEBERNAHME_DATUM, 
                            [SCHEME] = @SCHEME, [PH_MANDANT_ID] = @PH_MANDANT_ID, [PH_MANDANT_NR] = @PH_MANDANT_NR, 
                            [PH_MANDANT_BEZ] = @PH_MANDANT_BEZ, [PH_AUFTRAG_AJ_NR] = @PH_AUFTRAG_AJ_NR, 
                            [PH_AUFTRAG_BEZ] = @PH_AUFTRAG_BEZ, [FREMDAKTEN] = @FREMDAKTEN, 
                            [COPYGERBEZEICHNUNG1] = @COPYGERBEZEICHNUNG1, [MOBILE_EXTENSION] = @MOBILE_EXTENSION,
                            [GUID_ID_ABGLEICH] = @GUID_ID_ABGLEICH
                WHERE SYSINDEXSTATE <= 65000;",
                dto);

            // State flags change only when at least one row was written. With 0 affected rows, the
            // DTO's flags are left as they were, including Modfiy if it was set.
            if (affectedRecords > 0)
            {
                dto.AsStateAlterable().SetState(AlterStates.Proxy_History);
                dto.AsStateAlterable().RemoveState(AlterStates.Modfiy);
            }
            rs.SetScopeReturnValue(affectedRecords);
        }

        /// <inheritdoc />
        public override int Delete(
            Expression<Func<ISysTorderel, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
