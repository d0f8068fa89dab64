/*
 * Fills an IFileNumber from the current SqlDataReader row. Map rejects null arguments, opens a
 * recorder scope and calls MapPhysicalData, which delegates to the inherited MapDtoInstance and
 * records then rethrows any failure. Unlike the sibling mappers, it records under the
 * MapFileNumber and MapPhysicalDataFileNumber op codes, so its entries can be told apart.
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
    /// Declared as an IDmsDataMapper service with the argument "IFileNumber_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IFileNumber_SqlDataReader")]
    public sealed class FileNumberDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IFileNumber>
    {
        protected override void Map(IFileNumber fileNumber, SqlDataReader physicalData)
        {
            // Null input throws ArgumentNullException before the scope opens.
            if (fileNumber == null)
            {
                throw new ArgumentNullException("fileNumber", "fileNumber is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.MapFileNumber,
                    "IFileNumber"))
            {
                MapPhysicalData(fileNumber, physicalData);

                // Written only when MapPhysicalData returns normally; the scope is disposed in any
                // case.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IFileNumber fileNumber, SqlDataReader physicalData)
        {
            if (fileNumber == null && fileNumber == null)
            {
                throw new ArgumentNullException("fileNumber", "fileNumber is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(fileNumber, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataFileNumber, exc);

                // The caller receives the original exception with its stack trace.
                throw;
            }
        }
    }
}
