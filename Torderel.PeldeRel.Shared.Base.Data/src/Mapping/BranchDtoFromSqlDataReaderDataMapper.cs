/*
 * Fills an IBranch from the current SqlDataReader row and is tagged as an IDmsDataMapper service
 * with the "IBranch_SqlDataReader" argument. Map checks its arguments and opens a recorder scope
 * for timing, then calls MapPhysicalData. MapPhysicalData delegates to the inherited
 * MapDtoInstance and records any failure before letting it propagate.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of IBranch
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IBranch_SqlDataReader")]
    public sealed class BranchDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IBranch>
    {
        protected override void Map(IBranch branch, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (branch == null)
                throw new ArgumentNullException("branch", "branch is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // A null branch or reader has already thrown by this point, so no scope is opened for
            // invalid input. The "IBranch" argument names the target type under the shared Map
            // code.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "IBranch"))
            {
                MapPhysicalData(branch, physicalData);

                // Reached only when mapping completes; the using block still disposes the scope if
                // an exception is thrown.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IBranch branch, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (branch == null)
                throw new ArgumentNullException("branch", "branch is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(branch, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // The error is rethrown with a bare throw so the stack trace is kept.
                throw;
            }
        }
    }
}
