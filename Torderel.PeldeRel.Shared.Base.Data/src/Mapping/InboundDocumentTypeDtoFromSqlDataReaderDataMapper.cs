/*
 * Fills an IInboundDocumentType from the current row of a SqlDataReader. Map rejects null
 * arguments, then inside a method-flow recorder scope calls MapPhysicalData, which hands the
 * object and reader to the inherited MapDtoInstance. Any exception from that call is recorded as
 * an error and rethrown unchanged.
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
    /// Declared as an IDmsDataMapper service with the argument
    /// "IInboundDocumentType_SqlDataReader", interface name plus reader type.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IInboundDocumentType_SqlDataReader")]
    public sealed class InboundDocumentTypeDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IInboundDocumentType>
    {
        protected override void Map(IInboundDocumentType inboundDocumentType, SqlDataReader physicalData)
        {
            // A null argument throws ArgumentNullException before the recorder scope opens.
            if (inboundDocumentType == null)
            {
                throw new ArgumentNullException("inboundDocumentType", "inboundDocumentType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IInboundDocumentType"))
            {
                MapPhysicalData(inboundDocumentType, physicalData);

                // Written only after MapPhysicalData returns normally; on an exception the scope
                // is still disposed.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IInboundDocumentType inboundDocumentType, SqlDataReader physicalData)
        {
            if (inboundDocumentType == null)
            {
                throw new ArgumentNullException("inboundDocumentType", "inboundDocumentType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(inboundDocumentType, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Bare throw, so the caller receives the original exception with its stack trace.
                throw;
            }
        }
    }
}
