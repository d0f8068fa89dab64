/*
 * Maps a SqlDataReader row onto a caller-created IAssociationPerson. Map rejects null arguments,
 * wraps the work in a recorder scope labelled IAssociationPerson and calls MapPhysicalData, which
 * hands the object and reader to the inherited MapDtoInstance. Errors from that call are logged
 * under MapPhysicalData and rethrown, and the closing information entry appears only for a
 * completed mapping.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "IAssociationPerson_SqlDataReader")]
    public sealed class AssociationPersonDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IAssociationPerson>
    {
        #region Protected Methods

        /// <summary>
        /// Both checks run before the scope opens, so null input throws ArgumentNullException
        /// without any recorder entry from this mapper.
        /// </summary>
        protected override void Map(IAssociationPerson person, SqlDataReader physicalData)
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
                                                                          DataModelMappingModule.Map, "IAssociationPerson"))
            {
                MapPhysicalData(person, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        /// <summary>
        /// Checks its arguments again rather than relying on Map, so the preconditions hold for any
        /// caller inside the class.
        /// </summary>
        private void MapPhysicalData(IAssociationPerson person, SqlDataReader physicalData)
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
