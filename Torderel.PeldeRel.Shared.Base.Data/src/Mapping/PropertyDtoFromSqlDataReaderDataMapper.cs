/*
 * Fills an IProperty (a named setting of u_dms_eigenschaften) from the current SqlDataReader row through the inherited
 * MapDtoInstance, registered for the "IProperty_SqlDataReader" argument as the other mappers are for theirs. Any
 * exception is recorded and rethrown to the caller.
 */
using System;
using System.Data.SqlClient;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IProperty_SqlDataReader")]
    public sealed class PropertyDtoFromSqlDataReaderDataMapper :
        DmsDataMapperFromSqlDataReader<IProperty>
    {
        protected override void Map(IProperty property, SqlDataReader physicalData)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property", "property is <null>");
            }

            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (var recorderScope = DmsRecorder.RecordScope(Reasons.MethodFlow, DataModelMappingModule.Map, "IProperty"))
            {
                try
                {
                    MapDtoInstance(property, physicalData);
                }
                catch (Exception exc)
                {
                    DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, exc);
                    throw;
                }

                recorderScope.RecordInformation("physical data mapped");
            }
        }
    }
}
