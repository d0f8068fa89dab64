/*
 * Fills an ICostCentre from the current SqlDataReader row and is tagged as an IDmsDataMapper
 * service with the "ICostCentre_SqlDataReader" argument. Map rejects null arguments, then times
 * the work in a recorder scope while MapPhysicalData runs. MapPhysicalData delegates to the
 * inherited MapDtoInstance and logs any failure before rethrowing it, so callers still see the
 * exception.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of ICostCentre
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ICostCentre_SqlDataReader")]
    public sealed class CostCentreDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICostCentre>
    {
        protected override void Map(ICostCentre CostCentre, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (CostCentre == null)
                throw new ArgumentNullException("CostCentre", "CostCentre is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // Null checks come first, so invalid input throws ArgumentNullException before any
            // measurement is started.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "ICostCentre"))
            {
                MapPhysicalData(CostCentre, physicalData);

                // Only a successful mapping reaches this informational entry; the using block
                // closes the scope on both paths.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICostCentre CostCentre, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (CostCentre == null)
                throw new ArgumentNullException("CostCentre", "CostCentre is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // The catch below handles every exception from MapDtoInstance, records it and then
            // rethrows it unchanged with a bare throw.
            try
            {
                MapDtoInstance(CostCentre, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                throw;
            }
        }
    }
}
