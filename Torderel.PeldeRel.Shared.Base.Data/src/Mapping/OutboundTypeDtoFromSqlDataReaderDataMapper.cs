/*
 * Fills an IOutboundType from one row of a SqlDataReader. Map throws on null arguments, then
 * inside a method-flow recorder scope calls MapPhysicalData, which delegates to the inherited
 * MapDtoInstance. Any exception that call raises is recorded as an error under the MapPhysicalData
 * op code and rethrown.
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
    /// Declared as an IDmsDataMapper service with the argument "IOutboundType_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IOutboundType_SqlDataReader")]
    public sealed class OutboundTypeDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IOutboundType>
    {
        protected override void Map(IOutboundType outboundType, SqlDataReader physicalData)
        {
            // Checked before the scope opens, so a null argument produces no recorder entries.
            if (outboundType == null)
            {
                throw new ArgumentNullException("outboundType", "outboundType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IOutboundType"))
            {
                MapPhysicalData(outboundType, physicalData);

                // Not reached when mapping throws; the using block still closes the scope.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IOutboundType outboundType, SqlDataReader physicalData)
        {
            if (outboundType == null)
            {
                throw new ArgumentNullException("outboundType", "outboundType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(outboundType, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Bare throw preserves the stack trace of the mapping failure.
                throw;
            }
        }
    }
}
