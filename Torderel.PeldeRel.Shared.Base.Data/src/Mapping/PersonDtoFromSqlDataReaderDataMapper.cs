/*
 * Maps a SqlDataReader row of N_PERSON onto a caller-created IPerson (the person data manager's reads). Map rejects
 * null arguments, wraps the work in a recorder scope labelled IPerson and hands the object and reader to the inherited
 * MapDtoInstance; errors from that call are logged under MapPhysicalData and rethrown.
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
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    [DmsService(typeof(IDmsDataMapper), Argument = "IPerson_SqlDataReader")]
    public sealed class PersonDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IPerson>
    {
        #region Protected Methods

        /// <summary>
        /// Both checks run before the scope opens, so null input throws ArgumentNullException
        /// without any recorder entry from this mapper.
        /// </summary>
        protected override void Map(IPerson person, SqlDataReader physicalData)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "person-DTO is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "IPerson"))
            {
                MapPhysicalData(person, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        /// <summary>
        /// Checks its arguments again rather than relying on Map, so the preconditions hold for any
        /// caller inside the class.
        /// </summary>
        private void MapPhysicalData(IPerson person, SqlDataReader physicalData)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "person-DTO is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(person, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // The bare throw keeps the original exception and stack trace for the caller after
                // logging.
                throw;
            }
        }

        #endregion
    }
}
