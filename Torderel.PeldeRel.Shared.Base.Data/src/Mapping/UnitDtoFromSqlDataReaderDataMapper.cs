/*
 * Fills an IUnit from the current SqlDataReader row and is tagged as an IDmsDataMapper service
 * with the "IUnit_SqlDataReader" argument. Map validates its inputs and opens a low-level
 * measurement scope around MapPhysicalData. MapPhysicalData calls the inherited MapDtoInstance and
 * records any exception under the MapPhysicalData code before passing it on.
 */
using System;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    /// <summary>
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of IUnit
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IUnit_SqlDataReader")]
    public sealed class UnitDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IUnit>
    {
        protected override void Map(IUnit unit, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (unit == null)
                throw new ArgumentNullException("unit", "unit is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // This mapper shares the generic Map code with other mappers, so the "IUnit" argument
            // is what names the target type in this scope.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "IUnit"))
            {
                MapPhysicalData(unit, physicalData);

                // Recorded only after MapPhysicalData returns without throwing; an exception skips
                // this line, but the scope is still disposed.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IUnit unit, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (unit == null)
                throw new ArgumentNullException("unit", "unit is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(unit, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // Rethrowing with a bare throw leaves the caller the original exception and stack
                // trace.
                throw;
            }
        }
    }
}
