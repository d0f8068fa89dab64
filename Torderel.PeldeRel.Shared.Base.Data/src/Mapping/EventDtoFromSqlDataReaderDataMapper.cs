/*
 * Populates an IEvent from a SqlDataReader row: Map opens a recorder scope, and MapPhysicalData
 * delegates to the inherited MapDtoInstance. The scope is tagged with MapEvent and the error entry
 * with MapPhysicalDataSeminar, not with the Map and MapPhysicalData codes the other mappers here
 * use, so its log entries are filed under those codes.
 */
using System;
using System.Data.SqlClient;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IEvent_SqlDataReader")]
    public sealed class EventDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IEvent>
    {
        protected override void Map(IEvent kammerEvent, SqlDataReader physicalData)
        {
            if (kammerEvent == null)
            {
                throw new ArgumentNullException("kammerEvent", "kammerEvent is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            // Disposed at the end of the block whether or not mapping throws.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp, DataModelMappingModule.MapEvent, "IEvent"))
            {
                MapPhysicalData(kammerEvent, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IEvent kammerEvent, SqlDataReader physicalData)
        {
            if (kammerEvent == null)
            {
                throw new ArgumentNullException("kammerEvent", "kammerEvent is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            // Any exception from MapDtoInstance is recorded and then rethrown with its stack trace
            // intact, so the caller decides how to handle it.
            try
            {
                MapDtoInstance(kammerEvent, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataSeminar, ex);
                throw;
            }
        }

    }
}
