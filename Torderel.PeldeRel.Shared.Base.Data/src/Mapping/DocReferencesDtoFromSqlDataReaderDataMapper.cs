/*
 * Maps the reader's current row into a caller-supplied IDocReferences object. The work runs inside
 * a recorder scope labelled IDocReferences. Map validates its inputs, and MapPhysicalData
 * validates them again and calls the inherited MapDtoInstance. A failure there is logged under
 * MapPhysicalData and passed on to the caller.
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
    [DmsService(typeof(IDmsDataMapper), Argument = "IDocReferences_SqlDataReader")]
    public sealed class DocReferencesDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IDocReferences>
    {
        #region Protected Methods

        /// <summary>
        /// Throws ArgumentNullException before any recording happens if either argument is null, so
        /// no scope is opened for bad input.
        /// </summary>
        protected override void Map(IDocReferences docReferences, SqlDataReader physicalData)
        {
            if (docReferences == null)
            {
                throw new ArgumentNullException("docReferences", "docReferences is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp, DataModelMappingModule.Map, "IDocReferences"))
            {
                MapPhysicalData(docReferences, physicalData);
                // Logged only after a successful mapping, since an exception from the call above
                // leaves the block first.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IDocReferences docReferences, SqlDataReader physicalData)
        {
            if (docReferences == null)
            {
                throw new ArgumentNullException("docReferences", "docReferences is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            // Logging and rethrowing here writes the error once at this level, while the caller
            // still receives the original exception type.
            try
            {
                MapDtoInstance(docReferences, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                throw;
            }
        }
        #endregion
    }
}
