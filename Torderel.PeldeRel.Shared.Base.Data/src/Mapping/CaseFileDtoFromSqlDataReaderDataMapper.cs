/*
 * Fills an ICaseFile from the current SqlDataReader row and is tagged as an IDmsDataMapper service
 * with the "ICaseFile_SqlDataReader" argument. Map validates its inputs, then wraps
 * MapPhysicalData in a measurement scope. MapPhysicalData delegates to the inherited
 * MapDtoInstance, so every exception from the mapping is recorded once and then rethrown to the
 * caller.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of ICaseFile
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ICaseFile_SqlDataReader")]
    public sealed class CaseFileDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICaseFile>
    {
        protected override void Map(ICaseFile caseFile, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (caseFile == null)
                throw new ArgumentNullException("caseFile", "case file is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // Because the null checks run first, bad arguments throw before any timing is
            // recorded. The "ICaseFile" argument identifies the target type under the shared Map
            // code.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "ICaseFile"))
            {
                MapPhysicalData(caseFile, physicalData);

                // Only a normal return reaches this line; the using block closes the scope either
                // way.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICaseFile caseFile, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (caseFile == null)
                throw new ArgumentNullException("caseFile", "case file is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(caseFile, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // A bare throw keeps the original exception and stack trace after the error is
                // recorded.
                throw;
            }
        }
    }
}
