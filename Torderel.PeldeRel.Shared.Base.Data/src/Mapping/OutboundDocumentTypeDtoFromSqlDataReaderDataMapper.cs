/*
 * Fills an IOutboundDocumentType from the current SqlDataReader row. Map rejects null arguments
 * and runs MapPhysicalData inside a method-flow recorder scope; MapPhysicalData calls the
 * inherited MapDtoInstance and, if that throws, records the error under the MapPhysicalData op
 * code before rethrowing it to the caller.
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
    /// "IOutboundDocumentType_SqlDataReader", the interface name followed by the reader type.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IOutboundDocumentType_SqlDataReader")]
    public sealed class OutboundDocumentTypeDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IOutboundDocumentType>
    {
        protected override void Map(IOutboundDocumentType outboundDocumentType, SqlDataReader physicalData)
        {
            // Null input throws ArgumentNullException at once, before any scope is opened.
            if (outboundDocumentType == null)
            {
                throw new ArgumentNullException("outboundDocumentType", "outboundDocumentType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IOutboundDocumentType"))
            {
                MapPhysicalData(outboundDocumentType, physicalData);

                // Recorded only when MapPhysicalData returned without an exception; the scope is
                // disposed in either case.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IOutboundDocumentType outboundDocumentType, SqlDataReader physicalData)
        {
            if (outboundDocumentType == null)
            {
                throw new ArgumentNullException("outboundDocumentType", "outboundDocumentType is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(outboundDocumentType, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Rethrown unchanged after the error entry, keeping the original stack trace.
                throw;
            }
        }
    }
}
