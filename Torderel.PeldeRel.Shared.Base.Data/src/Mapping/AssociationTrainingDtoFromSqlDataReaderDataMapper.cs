/*
 * Copies one row from a SqlDataReader into an IAssociationTraining the caller has already created.
 * Map guards against null inputs and opens a recorder scope tagged IAssociationTraining. Inside
 * it, MapPhysicalData repeats the guards and delegates to the inherited MapDtoInstance. A thrown
 * exception is recorded as an error and passed on, and the success note is not written.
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

    [DmsService(typeof(IDmsDataMapper), Argument = "IAssociationTraining_SqlDataReader")]
    public sealed class AssociationTrainingDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IAssociationTraining>
    {
        #region Protected Methods

        protected override void Map(IAssociationTraining training, SqlDataReader physicalData)
        {
            if (training == null)
            {
                throw new ArgumentNullException("training", "training-DTO is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            // The using statement ends the scope both on normal completion and on an exception
            // from MapPhysicalData.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp,
                                                                          DataModelMappingModule.Map, "IAssociationTraining"))
            {
                MapPhysicalData(training, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IAssociationTraining training, SqlDataReader physicalData)
        {
            if (training == null)
            {
                throw new ArgumentNullException("training", "training-DTO is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                // All property assignment happens in this inherited call; this class adds only
                // argument checks and recording around it.
                MapDtoInstance(training, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                // Rethrown unchanged so the caller still sees the original failure.
                throw;
            }
        }

        #endregion
    }
}
