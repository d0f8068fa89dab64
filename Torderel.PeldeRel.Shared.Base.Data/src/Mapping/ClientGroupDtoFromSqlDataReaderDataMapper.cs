/*
 * Fills an IClientGroup from one SqlDataReader row. Map validates both arguments, opens a
 * method-flow recorder scope and calls MapPhysicalData, which passes the work to the inherited
 * MapDtoInstance. Exceptions from that call are recorded under the MapPhysicalData op code and
 * then rethrown.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Versioning;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    /// <summary>
    /// Declared as an IDmsDataMapper service with the argument "IClientGroup_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IClientGroup_SqlDataReader")]
    public sealed class ClientGroupDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IClientGroup>
    {
        protected override void Map(IClientGroup clientGroup, SqlDataReader physicalData)
        {
            // Throws before recording begins, so a null argument leaves no scope entry.
            if (clientGroup == null)
            {
                throw new ArgumentNullException("clientGroup", "clientGroup is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IClientGroup"))
            {
                MapPhysicalData(clientGroup, physicalData);

                // Reached only on success; the using block closes the scope even when mapping
                // throws.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IClientGroup clientGroup, SqlDataReader physicalData)
        {
            if (clientGroup == null)
            {
                throw new ArgumentNullException("clientGroup", "clientGroup is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(clientGroup, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // The original exception and stack trace go on to the caller.
                throw;
            }
        }
    }
}
