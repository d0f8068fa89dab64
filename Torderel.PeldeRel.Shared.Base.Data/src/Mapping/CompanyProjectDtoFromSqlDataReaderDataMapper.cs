/*
 * Turns the current row of a SqlDataReader into values on an existing ICompanyProject. Map
 * validates its inputs and runs MapPhysicalData inside a recorder scope labelled ICompanyProject;
 * MapPhysicalData validates them again and calls the inherited MapDtoInstance. Failures are logged
 * with the MapPhysicalData code and rethrown, and the success message is written only after the
 * mapping returns normally.
 */
using System;
using System.Data.SqlClient;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;


namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyProject_SqlDataReader")]
    public sealed class CompanyProjectDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyProject>
    {
        #region Protected Methods

        /// <summary>
        /// Writes into the supplied companyProject instead of returning a new object, so the caller
        /// must create it first; null input throws ArgumentNullException before recording starts.
        /// </summary>
        protected override void Map(ICompanyProject companyProject, SqlDataReader physicalData)
        {
            if (companyProject == null)
            {
                throw new ArgumentNullException("companyProject", "CompanyProject is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyProject"))
            {
                // If this throws, the information entry below is skipped, and the using block
                // still disposes the scope.
                MapPhysicalData(companyProject, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICompanyProject companyProject, SqlDataReader physicalData)
        {
            if (companyProject == null)
            {
                throw new ArgumentNullException("companyProject", "CompanyProject is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(companyProject, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                throw;
            }
        }

        #endregion
    }
}
