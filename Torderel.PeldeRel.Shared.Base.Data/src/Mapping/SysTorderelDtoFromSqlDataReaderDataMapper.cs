/*
 * Fills an ISysTorderel from the current row of a SqlDataReader through the shared base mapper.
 * Map checks both arguments, opens a recorder scope named after ISysTorderel and calls
 * MapPhysicalData, which checks again and calls MapDtoInstance; any exception is recorded and
 * rethrown, so the information record at the end of Map is written only when mapping succeeded.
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
    /// <summary>
    /// This class is a DMS service.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ISysTorderel_SqlDataReader")]
    public sealed class SysTorderelDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ISysTorderel>
    {
        /// <summary>
        /// Map the physical data into the given concrete dto!
        /// </summary>
        /// <param name="sysTorderel">domain model object</param>
        /// <param name="physicalData">physical data</param>
        protected override void Map(ISysTorderel sysTorderel, SqlDataReader physicalData)
        {
            // Both arguments are checked here and again in MapPhysicalData, so a null fails before
            // any recorder scope is opened.
            if (null == sysTorderel)
            {
                throw new ArgumentNullException(nameof(sysTorderel), "sysTorderel is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.Map, nameof(ISysTorderel)))
            {
                // map all the properties according to the mapping-info with reflection
                this.MapPhysicalData(sysTorderel, physicalData);
                // Reached only when MapPhysicalData returned without throwing.
                scope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ISysTorderel sysTorderel, SqlDataReader physicalData)
        {
            if (null == sysTorderel)
            {
                throw new ArgumentNullException(nameof(sysTorderel), "sysTorderel is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            try
            {
                // map the basic attributes (build with reflection)
                this.MapDtoInstance(sysTorderel, physicalData);
            }
            catch (Exception ex)
            {
                // The error is recorded under MapPhysicalData, then rethrown with a bare throw so
                // the original exception type and stack trace reach the caller, including a
                // DmsDataAccessException from column mapping.
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                throw;
            }
        }
    }
}
