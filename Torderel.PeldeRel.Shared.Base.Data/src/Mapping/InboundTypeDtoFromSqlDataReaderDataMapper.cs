/*
 * Fills an IInboundType from one SqlDataReader row. Map checks its arguments, opens a method-flow
 * recorder scope and calls MapPhysicalData, which delegates to the inherited MapDtoInstance. A
 * failure there is recorded as an error and rethrown, so it still reaches the caller.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Versioning;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    /// <summary>
    /// Declared as an IDmsDataMapper service with the argument "IInboundType_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IInboundType_SqlDataReader")]
    public sealed class InboundTypeDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IInboundType>
    {
        protected override void Map(IInboundType inboundType, SqlDataReader physicalData)
        {
            // These checks run before recording starts, so null input throws without a trace
            // entry.
            if (inboundType == null)
            {
                throw new ArgumentNullException("inboundType", "inboundType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IInboundType"))
            {
                MapPhysicalData(inboundType, physicalData);

                // Skipped if mapping throws; the using block disposes the scope regardless.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IInboundType inboundType, SqlDataReader physicalData)
        {
            if (inboundType == null)
            {
                throw new ArgumentNullException("inboundType", "inboundType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(inboundType, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Keeps the original exception and stack trace for the caller.
                throw;
            }
        }
    }
}
