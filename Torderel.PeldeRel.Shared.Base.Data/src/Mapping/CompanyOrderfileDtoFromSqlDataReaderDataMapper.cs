/*
 * Copies the current SqlDataReader row into a caller-created ICompanyOrderfile. Map rejects null
 * arguments, opens a recorder scope and calls MapPhysicalData. That method rejects nulls again and
 * leaves the column-to-property work to the inherited MapDtoInstance. If mapping throws, the error
 * is recorded under MapPhysicalData and rethrown, and the information entry at the end of Map is
 * skipped.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "ICompanyOrderfile_SqlDataReader")]
    public sealed class CompanyOrderfileDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<ICompanyOrderfile>
    {
        #region Protected Methods

        /// <summary>
        /// Both null checks throw ArgumentNullException naming the offending parameter before any
        /// recording is done.
        /// </summary>
        protected override void Map(ICompanyOrderfile companyOrderfile, SqlDataReader physicalData)
        {
            if (companyOrderfile == null)
            {
                throw new ArgumentNullException("companyOrderfile", "CompanyOrderfile is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "ICompanyOrderfile"))
            {
                MapPhysicalData(companyOrderfile, physicalData);
                // Runs only when MapPhysicalData returned without throwing.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        /// <summary>
        /// Repeats the null checks so this step stands on its own preconditions.
        /// </summary>
        private void MapPhysicalData(ICompanyOrderfile companyOrderfile, SqlDataReader physicalData)
        {
            if (companyOrderfile == null)
            {
                throw new ArgumentNullException("companyOrderfile", "CompanyOrderfile is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            // The catch covers every exception type, records it and rethrows it unchanged, so
            // nothing is swallowed here.
            try
            {
                MapDtoInstance(companyOrderfile, physicalData);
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
