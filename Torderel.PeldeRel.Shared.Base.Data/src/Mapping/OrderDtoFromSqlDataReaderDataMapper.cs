/*
 * Fills an IOrder from the current row of a SqlDataReader by handing it to the shared base mapper.
 * Map checks both arguments, opens a recorder scope named after IOrder and calls MapPhysicalData,
 * which checks them again and calls the base class's MapDtoInstance. A failure there is recorded
 * and rethrown unchanged, so the caller sees the original exception and the closing information
 * record is written only on success.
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
    /// Tagged as an IDmsDataMapper service under the argument IOrder_SqlDataReader.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IOrder_SqlDataReader")]
    public sealed class OrderDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IOrder>
    {
        protected override void Map(IOrder order, SqlDataReader physicalData)
        {
            if (null == order)
            {
                throw new ArgumentNullException(nameof(order), "order is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.Map, nameof(IOrder)))
            {
                // map all the properties according to the mapping-info with reflection
                this.MapPhysicalData(order, physicalData);
                scope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IOrder order, SqlDataReader physicalData)
        {
            if (null == order)
            {
                throw new ArgumentNullException(nameof(order), "order is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            try
            {
                // map the basic attributes (build with reflection)
                this.MapDtoInstance(order, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // A bare throw keeps the original stack trace after the error has been recorded.
                throw;
            }
        }
    }
}
