/*
 * Fills an IClient from the current row of a SqlDataReader through the shared base mapper. Map
 * checks the arguments, opens a recorder scope named after IClient and passes on to
 * MapPhysicalData, which repeats the checks and calls MapDtoInstance; failures are recorded and
 * rethrown unchanged.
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
    /// Tagged as an IDmsDataMapper service under the argument IClient_SqlDataReader.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IClient_SqlDataReader")]
    public sealed class ClientDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IClient>
    {
        protected override void Map(IClient client, SqlDataReader physicalData)
        {
            if (null == client)
            {
                throw new ArgumentNullException(nameof(client), "client is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.Map, nameof(IClient)))
            {
                // map all the properties according to the mapping-info with reflection
                this.MapPhysicalData(client, physicalData);
                // Written only after MapPhysicalData returned, since an exception leaves the using
                // block first.
                scope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IClient client, SqlDataReader physicalData)
        {
            if (null == client)
            {
                throw new ArgumentNullException(nameof(client), "client is <null>");
            }
            if (null == physicalData)
            {
                throw new ArgumentNullException(nameof(physicalData), "physicalData is <null>");
            }

            try
            {
                // map the basic attributes (build with reflection)
                this.MapDtoInstance(client, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // Rethrown with a bare throw so the original stack trace stays intact after the
                // error record.
                throw;
            }
        }
    }
}
