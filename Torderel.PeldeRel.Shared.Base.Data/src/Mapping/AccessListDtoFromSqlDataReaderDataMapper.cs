/*
 * Fills an existing IAccessList from the current row of a SqlDataReader. Map checks both
 * arguments, opens a recorder scope tagged IAccessList and calls MapPhysicalData, which leaves the
 * column-to-property work to the inherited MapDtoInstance. Any failure is recorded as an error and
 * rethrown unchanged, and the success entry is written only when mapping completes.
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
    [DmsService(typeof(IDmsDataMapper), Argument = "IAccessList_SqlDataReader")]
    public sealed class AccessListDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IAccessList>
    {
        #region Protected Methods

        /// <summary>
        /// Returns nothing: the results land in the accessList object the caller passed in, read
        /// from the row the reader is positioned on.
        /// </summary>
        protected override void Map(IAccessList accessList, SqlDataReader physicalData)
        {
            if (accessList == null)
            {
                throw new ArgumentNullException("accessList", "accessList is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp, DataModelMappingModule.Map, "IAccessList"))
            {
                MapPhysicalData(accessList, physicalData);
                // Skipped when MapPhysicalData throws; the using block still disposes the scope.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IAccessList accessList, SqlDataReader physicalData)
        {
            if (accessList == null)
            {
                throw new ArgumentNullException("accessList", "accessList is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(accessList, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // Rethrows with the original stack trace after the error is recorded.
                throw;
            }
        }
        #endregion
    }
}
