/*
 * Maps a SqlDataReader row into an existing ICompanyIncident through two layers. Map validates the
 * inputs and opens a recorder scope, and MapPhysicalData validates them again and calls the
 * inherited MapDtoInstance. Errors from that call are written to the recorder under
 * MapPhysicalData before being rethrown, and the scope's information entry marks only a mapping
 * that finished.
 */
using System;
using System.Data.SqlClient;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data.Services;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyIncident_SqlDataReader")]
    public sealed class CompanyIncidentDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyIncident>
    {
        #region Protected Methods

        /// <summary>
        /// Takes the target object from the caller and fills it in place; there is no return value
        /// to check.
        /// </summary>
        protected override void Map(ICompanyIncident companyIncident, SqlDataReader physicalData)
        {
            if (companyIncident == null)
            {
                throw new ArgumentNullException("companyIncident", "CompanyIncident is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            // The scope is disposed at the end of the using block even when an exception leaves
            // it.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyIncident"))
            {
                MapPhysicalData(companyIncident, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICompanyIncident companyIncident, SqlDataReader physicalData)
        {
            if (companyIncident == null)
            {
                throw new ArgumentNullException("companyIncident", "CompanyIncident is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(companyIncident, physicalData);
            }
            catch (Exception ex)
            {
                // The error is logged here, inside the still-open scope, before the exception
                // travels back out through Map.
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                throw;
            }
        }

        #endregion
    }
}
