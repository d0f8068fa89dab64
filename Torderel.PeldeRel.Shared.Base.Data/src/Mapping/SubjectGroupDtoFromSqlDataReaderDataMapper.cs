/*
 * Fills an ISubjectGroup from the current SqlDataReader row and is tagged as an IDmsDataMapper
 * service with the "ISubjectGroup_SqlDataReader" argument. Map validates the target and the
 * reader, then wraps MapPhysicalData in a low-level measurement scope. MapPhysicalData calls the
 * inherited MapDtoInstance, and any exception it raises is recorded under the MapPhysicalData code
 * and rethrown.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of ISubjectGroup
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ISubjectGroup_SqlDataReader")]
    public sealed class SubjectGroupDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ISubjectGroup>
    {
        protected override void Map(ISubjectGroup subjectGroup, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (subjectGroup == null)
                throw new ArgumentNullException("subjectGroup", "subjectGroup is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // The scope is opened only after both null checks pass, and the using block disposes
            // it even if mapping throws.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "ISubjectGroup"))
            {
                MapPhysicalData(subjectGroup, physicalData);

                // Skipped when an exception propagates, so this entry marks a completed mapping.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ISubjectGroup subjectGroup, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (subjectGroup == null)
                throw new ArgumentNullException("subjectGroup", "subjectGroup is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(subjectGroup, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // A bare throw hands the original exception and its stack trace to the caller
                // after the error has been recorded.
                throw;
            }
        }
    }
}
