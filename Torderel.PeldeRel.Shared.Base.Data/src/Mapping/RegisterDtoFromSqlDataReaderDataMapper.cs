/*
 * Fills an IRegister from one SqlDataReader row. Map checks its arguments, opens a method-flow
 * recorder scope and calls MapPhysicalData, which hands the work to the inherited MapDtoInstance.
 * A failure there is recorded as an error under the MapPhysicalData op code and rethrown.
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
    /// Declared as an IDmsDataMapper service with the argument "IRegister_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IRegister_SqlDataReader")]
    public sealed class RegisterDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IRegister>
    {
        protected override void Map(IRegister register, SqlDataReader physicalData)
        {
            // A null argument throws before the recorder scope opens, leaving no trace entry.
            if (register == null)
            {
                throw new ArgumentNullException("register", "register is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IRegister"))
            {
                MapPhysicalData(register, physicalData);

                // Skipped when mapping throws; the using block still disposes the scope.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IRegister register, SqlDataReader physicalData)
        {
            if (register == null)
            {
                throw new ArgumentNullException("register", "register is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(register, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Rethrown unchanged, with its stack trace.
                throw;
            }
        }
    }
}
