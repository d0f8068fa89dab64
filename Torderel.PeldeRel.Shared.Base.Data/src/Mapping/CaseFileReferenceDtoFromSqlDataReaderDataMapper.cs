/*
 * Fills an ICaseFileReference from the current row of a SqlDataReader. Map rejects null arguments,
 * opens a method-flow recorder scope and calls MapPhysicalData, which hands the copying to the
 * inherited MapDtoInstance. A failure there is recorded as an error and then rethrown, so the
 * caller still receives the original exception.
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
    /// Declared as an IDmsDataMapper service under an argument that joins the domain interface name
    /// to the reader type.
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "ICaseFileReference_SqlDataReader")]
    public sealed class CaseFileReferenceDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<ICaseFileReference>
    {
        protected override void Map(ICaseFileReference caseFileReference, SqlDataReader physicalData)
        {
            // Null arguments throw before any recorder scope opens, so such calls leave no trace
            // entry.
            if (caseFileReference == null)
            {
                throw new ArgumentNullException("caseFileReference", "case file reference is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "ICaseFileReference"))
            {
                MapPhysicalData(caseFileReference, physicalData);

                // Runs only if MapPhysicalData returned normally; on an exception the using block
                // still disposes the scope.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(ICaseFileReference caseFileReference, SqlDataReader physicalData)
        {
            if (caseFileReference == null)
            {
                throw new ArgumentNullException("caseFileReference", "case file reference is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(caseFileReference, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
