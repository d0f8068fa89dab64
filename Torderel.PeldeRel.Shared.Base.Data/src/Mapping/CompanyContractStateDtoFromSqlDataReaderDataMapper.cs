/*
 * Fills a caller-supplied ICompanyContractState from the row a SqlDataReader is positioned on. Map
 * checks its arguments, opens a recorder scope under the Map code and runs MapPhysicalData, which
 * checks them again and passes both to the inherited MapDtoInstance. An exception there is
 * recorded under MapPhysicalData and rethrown, so the information entry at the end of the scope is
 * written only on success.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyContractState_SqlDataReader")]
    public sealed class CompanyContractStateDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyContractState>
    {
        #region Protected Methods

        /// <summary>
        /// A null for either argument throws ArgumentNullException before the recorder scope is
        /// opened.
        /// </summary>
        protected override void Map(ICompanyContractState companyContractState, SqlDataReader physicalData)
        {
            if (companyContractState == null)
            {
                throw new ArgumentNullException("companyContractState", "CompanyContractState is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyContractState"))
            {
                MapPhysicalData(companyContractState, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICompanyContractState companyContractState, SqlDataReader physicalData)
        {
            if (companyContractState == null)
            {
                throw new ArgumentNullException("companyContractState", "CompanyContractState is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            // This class undoes nothing on failure, so any properties set before the exception
            // remain on the object the caller passed.
            try
            {
                MapDtoInstance(companyContractState, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // Rethrown after recording so the caller still gets the original exception.
                throw;
            }
        }

        #endregion
    }
}
