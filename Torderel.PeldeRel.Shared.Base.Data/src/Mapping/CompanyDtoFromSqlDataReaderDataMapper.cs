/*
 * Fills an ICompany from the current SqlDataReader row and is tagged as an IDmsDataMapper service
 * with the "ICompany_SqlDataReader" argument. Map checks for null inputs, then measures the call
 * to MapPhysicalData inside a low-level recorder scope. MapPhysicalData calls the inherited
 * MapDtoInstance, records any exception under the MapPhysicalData code and rethrows it.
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
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of ICompany
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ICompany_SqlDataReader")]
    public sealed class CompanyDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompany>
    {
        protected override void Map(ICompany company, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (company == null)
                throw new ArgumentNullException("company", "company is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // This scope opens only after both arguments pass the null checks, so
            // ArgumentNullException leaves no measurement record.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "ICompany"))
            {
                MapPhysicalData(company, physicalData);

                // This line is skipped if mapping throws; the scope is disposed on both paths.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICompany company, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (company == null)
                throw new ArgumentNullException("company", "company is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            try
            {
                MapDtoInstance(company, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                // Recording comes first, then a bare throw rethrows the same exception with its
                // stack trace.
                throw;
            }
        }
    }
}
