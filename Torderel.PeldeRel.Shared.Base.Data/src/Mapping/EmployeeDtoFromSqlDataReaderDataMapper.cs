/*
 * Fills an IEmployee from the current SqlDataReader row. Map rejects null arguments and runs
 * MapPhysicalData inside a method-flow recorder scope; MapPhysicalData delegates to the inherited
 * MapDtoInstance and records any exception as an error before rethrowing it.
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
    /// Declared as an IDmsDataMapper service with the argument "IEmployee_SqlDataReader".
    /// </summary>
    [DmsService(typeof(IDmsDataMapper), Argument = "IEmployee_SqlDataReader")]
    public sealed class EmployeeDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IEmployee>
    {
        protected override void Map(IEmployee employee, SqlDataReader physicalData)
        {
            // Null input throws ArgumentNullException before the scope exists, so nothing is
            // recorded.
            if (employee == null)
            {
                throw new ArgumentNullException("employee", "employee is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (
                var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map,
                    "IEmployee"))
            {
                MapPhysicalData(employee, physicalData);

                // Only written after a successful map; the scope is disposed either way.
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IEmployee employee, SqlDataReader physicalData)
        {
            if (employee == null)
            {
                throw new ArgumentNullException("employee", "employee is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            try
            {
                MapDtoInstance(employee, physicalData);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);

                // Bare throw preserves the original stack trace.
                throw;
            }
        }
    }
}
