/*
 * Fills an IObject01 from the current SqlDataReader row and is tagged as an IDmsDataMapper service
 * with the "IObject01_SqlDataReader" argument. Map rejects null inputs and measures the work in a
 * low-level recorder scope. MapPhysicalData calls the inherited MapDtoInstance and records any
 * exception under the MapPhysicalData code before passing it on unchanged.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of IObject01
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IObject01_SqlDataReader")]
    public sealed class Object01DtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IObject01>
    {
        protected override void Map(IObject01 object01, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (object01 == null)
                throw new ArgumentNullException("object01", "object01 is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // The scope starts only after validation, so a null argument throws without a
            // measurement, and the scope is disposed even when mapping fails.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "IObject01"))
            {
                MapPhysicalData(object01, physicalData);

                // This information entry appears only for mappings that finish without an
                // exception.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IObject01 object01, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (object01 == null)
                throw new ArgumentNullException("object01", "object01 is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(object01, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // The exception is rethrown with a bare throw, so the caller receives the original
                // exception and stack trace.
                throw;
            }
        }
    }
}
