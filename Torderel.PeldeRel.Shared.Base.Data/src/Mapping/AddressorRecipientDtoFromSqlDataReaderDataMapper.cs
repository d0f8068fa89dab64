/*
 * Fills an IAddressorRecipient from one SqlDataReader row. Map checks both arguments, wraps the
 * work in a method-flow recorder scope and delegates to MapPhysicalData, which calls the inherited
 * MapDtoInstance. Errors from that call are recorded under the MapPhysicalData op code and
 * rethrown unchanged to the caller.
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
    /// Declared as an IDmsDataMapper service with the argument "IAddressorRecipient_SqlDataReader",
    /// type name plus reader type.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IAddressorRecipient_SqlDataReader")]
    public sealed class AddressorRecipientDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IAddressorRecipient>
    {
        protected override void Map(IAddressorRecipient addressorRecipient, SqlDataReader physicalData)
        {
            // Both checks come before the scope, so a null argument throws ArgumentNullException
            // and nothing is recorded.
            if (addressorRecipient == null)
            {
                throw new ArgumentNullException("addressorRecipient", "addressorRecipient is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IAddressorRecipient"))
            {
                MapPhysicalData(addressorRecipient, physicalData);

                // Skipped when mapping throws; disposal of the scope still happens through the
                // using block.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IAddressorRecipient addressorRecipient, SqlDataReader physicalData)
        {
            if (addressorRecipient == null)
            {
                throw new ArgumentNullException("addressorRecipient", "addressorRecipient is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(addressorRecipient, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Rethrown with its stack trace intact after the error entry is written.
                throw;
            }
        }
    }
}
