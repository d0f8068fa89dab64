/*
 * Fills an existing ICompanyCommodity from the row a SqlDataReader currently points at. Map guards
 * its arguments and wraps MapPhysicalData in a recorder scope; MapPhysicalData guards them again
 * and calls the inherited MapDtoInstance to do the actual copying. Any exception is logged under
 * MapPhysicalData and rethrown to the caller, and the closing information entry is written only on
 * success.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyCommodity_SqlDataReader")]
    public sealed class CompanyCommodityDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyCommodity>
    {
        #region Protected Methods

        /// <summary>
        /// Results are written into companyCommodity, so the caller must pass an instance it has
        /// created; null throws ArgumentNullException.
        /// </summary>
        protected override void Map(ICompanyCommodity companyCommodity, SqlDataReader physicalData)
        {
            if (companyCommodity == null)
            {
                throw new ArgumentNullException("companyCommodity", "CompanyCommodity is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            // The using block disposes the scope on every exit path, including an exception from
            // MapPhysicalData.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyCommodity"))
            {
                MapPhysicalData(companyCommodity, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICompanyCommodity companyCommodity, SqlDataReader physicalData)
        {
            if (companyCommodity == null)
            {
                throw new ArgumentNullException("companyCommodity", "CompanyCommodity is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(companyCommodity, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // A bare throw preserves the original stack trace after the error has been
                // recorded.
                throw;
            }
        }

        #endregion
    }
}
