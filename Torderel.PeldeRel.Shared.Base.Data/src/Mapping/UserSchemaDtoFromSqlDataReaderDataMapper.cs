/*
 * Fills an IUserSchema from the current SqlDataReader row and is tagged as an IDmsDataMapper
 * service with the "IUserSchema_SqlDataReader" argument. Map checks the schema and the reader for
 * null, then times MapPhysicalData inside a low-level recorder scope. MapPhysicalData delegates to
 * the inherited MapDtoInstance and records any error under the MapPhysicalData code before
 * rethrowing it.
 */
using System;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    /// <summary>
    ///  A class for mapping the row data contained in an SqlDataReader to an instance of IUserSchema
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IUserSchema_SqlDataReader")]
    public sealed class UserSchemaDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IUserSchema>
    {
        protected override void Map(IUserSchema userSchema, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (userSchema == null)
                throw new ArgumentNullException("userSchema", "userSchema is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // Both null checks have passed by this point, so invalid arguments never open a scope.
            // The "IUserSchema" argument names the target type under the shared Map code.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.LOWLEVEL_MEASURE, DataModelMappingModule.Map, "IUserSchema"))
            {
                MapPhysicalData(userSchema, physicalData);

                // This runs only after a successful mapping, while the using block disposes the
                // scope on both paths.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IUserSchema userSchema, System.Data.SqlClient.SqlDataReader physicalData)
        {
            if (userSchema == null)
                throw new ArgumentNullException("userSchema", "userSchema is <null>");

            if (physicalData == null)
                throw new ArgumentNullException("physicalData", "physicalData is <null>");

            // Every exception from MapDtoInstance is caught here only so that it can be recorded;
            // the bare throw then propagates it with its stack trace.
            try
            {
                MapDtoInstance(userSchema, physicalData);
            }
            catch (Exception e)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, e);
                throw;
            }
        }
    }
}
