/*
 * Fills an IFolder from the current SqlDataReader row. Map validates its arguments, opens a
 * method-flow recorder scope and calls MapPhysicalData, which passes the folder and reader to the
 * inherited MapDtoInstance. Any exception from there is recorded as an error and rethrown to the
 * caller.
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
    /// Declared as an IDmsDataMapper service with the argument "IFolder_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IFolder_SqlDataReader")]
    public sealed class FolderDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IFolder>
    {
        protected override void Map(IFolder folder, SqlDataReader physicalData)
        {
            // A null folder or reader throws ArgumentNullException before recording starts.
            if (folder == null)
            {
                throw new ArgumentNullException("folder", "folder is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IFolder"))
            {
                MapPhysicalData(folder, physicalData);

                // Written only after a successful map; the scope is disposed either way.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IFolder folder, SqlDataReader physicalData)
        {
            if (folder == null)
            {
                throw new ArgumentNullException("folder", "folder is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(folder, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // The caller sees the same exception object and stack trace.
                throw;
            }
        }
    }
}
