/*
 * Fills an ISeminar from the current row of a SqlDataReader and is tagged as an IDmsDataMapper
 * service with the "ISeminar_SqlDataReader" argument. Map checks both arguments, opens a low-level
 * measurement scope and calls MapPhysicalData. MapPhysicalData hands the work to the inherited
 * MapDtoInstance and records any failure before rethrowing it.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of ISeminar
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ISeminar_SqlDataReader")]
    public sealed class SeminarDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ISeminar>
    {
        protected override void Map(ISeminar seminar, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (seminar == null)
                throw new ArgumentNullException("seminar", "seminar is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // The arguments are checked before this scope opens, so a null input throws without
            // leaving a measurement. Seminar-specific codes here and in the catch below set these
            // records apart from the mappers that use the generic codes.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.MapSeminar, "ISeminar"))
            {
                MapPhysicalData(seminar, physicalData);

                // This runs only when mapping returns normally; if an exception is thrown, the
                // using block still disposes the scope.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ISeminar seminar, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (seminar == null)
                throw new ArgumentNullException("seminar", "seminar is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(seminar, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataSeminar, e);
                // A bare throw keeps the original stack trace after the error has been recorded.
                throw;
            }
        }
    }
}
