/*
 * Maps one SqlDataReader row onto a caller-supplied ICompanyCostCentre. Map checks for null inputs
 * and runs MapPhysicalData inside a recorder scope labelled ICompanyCostCentre; MapPhysicalData
 * checks again and delegates to the inherited MapDtoInstance. A failure is recorded under the
 * MapPhysicalData code and rethrown, so the caller sees the original exception and the scope's
 * information entry is not written.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyCostCentre_SqlDataReader")]
    public sealed class CompanyCostCentreDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyCostCentre>
    {
        #region Protected Methods

        /// <summary>
        /// A null for either argument throws ArgumentNullException before the scope opens, so a
        /// rejected call leaves no entry from this mapper.
        /// </summary>
        protected override void Map(ICompanyCostCentre companyCostCentre, SqlDataReader physicalData)
        {
            if (companyCostCentre == null)
            {
                throw new ArgumentNullException("companyCostCentre", "CompanyCostCentre is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyCostCentre"))
            {
                MapPhysicalData(companyCostCentre, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        /// <summary>
        /// Keeps its own null checks, so the precondition holds even though Map has already tested
        /// the same arguments.
        /// </summary>
        private void MapPhysicalData(ICompanyCostCentre companyCostCentre, SqlDataReader physicalData)
        {
            if (companyCostCentre == null)
            {
                throw new ArgumentNullException("companyCostCentre", "CompanyCostCentre is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(companyCostCentre, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // Rethrowing after logging leaves the error handling to the caller; this layer
                // only records.
                throw;
            }
        }

        #endregion
    }
}
