/*
 * Fills an IArea from the current SqlDataReader row through the inherited MapDtoInstance, registered for the
 * "IArea_SqlDataReader" argument as the folder, register and other mappers are for theirs. Any exception is recorded
 * and rethrown to the caller.
 */
using System;
using System.Data.SqlClient;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IArea_SqlDataReader")]
    public sealed class AreaDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IArea>
    {
        protected override void Map(IArea area, SqlDataReader physicalData)
        {
            if (area == null)
            {
                throw new ArgumentNullException("area", "area is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map, "IArea"))
            {
                try
                {
                    MapDtoInstance(area, physicalData);
                }
                catch (Exception exc)
                {
                    DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);
                    throw;
                }

                recorderScope.RecordInformation("physical data mapped");
            }
        }
    }
}
