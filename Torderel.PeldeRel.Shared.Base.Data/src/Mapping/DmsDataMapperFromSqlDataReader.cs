/*
 * Base mapper that copies one SqlDataReader row into a DTO by reflection, driven by metadata from
 * the mapping-info service. MapDtoInstance first fetches the column-to-property list, cached per
 * mapper instance, and the relation list, then writes each listed column into its property,
 * converting types when they differ. It then walks the relations: for each one whose foreign-key
 * columns all hold values, it creates a child DTO, fills the child's properties from the columns
 * named in the relation and assigns the child to the parent's property. The type converter and
 * mapping-info service are fetched lazily from DmsServiceProvider and kept in fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data.Services;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    /// <summary>
    /// Common mapper for DMS classes using a SqlDataReader to get physical data.
    /// </summary>
    /// <typeparam name="TDto">any DTO which is derived from Torderel.PeldeRel.Shared.Interfaces.IDmsBaseDto</typeparam>
    public abstract class DmsDataMapperFromSqlDataReader<TDto> : DmsDataMapperBase<TDto, SqlDataReader>
        where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// returns mapping information for dtos
        /// </summary>
        private IEnumerable<DataMappingInfo> _mappingInformation;

        /// <summary>
        /// Type converter
        /// </summary>
        private IDmsTypeConverter _typeConverter;

        /// <summary>
        /// Container für Metadaten zu den Klassen: aktuell Zusatzinfos zu den Mapping-Informationen
        /// </summary>
        private IDmsDataMappingInfoService _mappingInfoService;

        /// <summary>
        /// Maps a data transfer object from a mapping input.
        /// </summary>
        /// <param name="concreteDto">data atransfer object</param>
        /// <param name="dataReader">mapping input (database reader)</param>
        protected void MapDtoInstance(TDto concreteDto, SqlDataReader dataReader)
        {
            // Derived mappers call this from their Map override with the dto to fill and a reader
            // already positioned on a row; both must be non-null.
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>");
            }

            if (null == dataReader)
            {
                throw new ArgumentNullException(nameof(dataReader), "dataReader is <null>");
            }

            using (DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.MapDtoInstance, concreteDto.GetType().Name))
            {
                // Both lists are fetched before anything is written, so a failure in either lookup
                // leaves the dto untouched.
                var mappingInfos = GetMappingInformation(concreteDto);
                var mappingInfosForRelations = GetMappingInformationsForRelations(concreteDto);

                // Plain columns are mapped first and relations second; an exception in the first
                // step means no child record is created.
                this.MapPhysicalDataToDtoInstance(concreteDto, dataReader, mappingInfos);
                this.MapPhysicalDataToRelatedDtoInstances(concreteDto, dataReader, mappingInfosForRelations);
            }
        }

        /// <summary>
        /// Type converter
        /// </summary>
        private IDmsTypeConverter TypeConverter => LazyInitializer.EnsureInitialized(ref _typeConverter, () => DmsServiceProvider.GetService<IDmsTypeConverter>());

        /// <summary>
        /// Container für Metadaten zu den Klassen: aktuell Zusatzinfos zu den Mapping-Informationen
        /// </summary>
        private IDmsDataMappingInfoService MappingInfoService => LazyInitializer.EnsureInitialized(ref _mappingInfoService, () => DmsServiceProvider.GetService<IDmsDataMappingInfoService>());

        /// <summary>
        /// Holt die Information, wie die Properties und die Spalten der Datenbank zusammenhängen
        /// </summary>
        /// <param name="concreteDto">dto</param>
        /// <returns>Strukturen mit den Daten, wie Spalten und Properties zusammenhängen</returns>
        private IEnumerable<DataMappingInfo> GetMappingInformation(TDto concreteDto)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>.");
            }

            IEnumerable<DataMappingInfo> mappingInformation;
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.GetMappingInformation, concreteDto.GetType().Name))
            {
                // The list is cached in the field for the lifetime of this mapper instance and is
                // built from the runtime type of the first dto passed in; later calls reuse it
                // whatever dto they pass.
                if (null == this._mappingInformation)
                {
                    // EnsureInitialized stores the factory result only if the field is still null,
                    // so concurrent first calls end with one shared list; it throws
                    // InvalidOperationException if GetMappingInfos returns null.
                    this._mappingInformation = LazyInitializer.EnsureInitialized(ref this._mappingInformation, () => this.GetMappingInformationFromDto(concreteDto));
                }

                mappingInformation = this._mappingInformation;
                scope.SetScopeReturnValue(null != mappingInformation ? "OK" : "<null>");
            }

            return mappingInformation;
        }

        private IEnumerable<DataMappingInfo> GetMappingInformationFromDto(TDto concreteDto)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>.");
            }

            // using reflection to get mapping-info
            IEnumerable<DataMappingInfo> resultIfFits;
            using (DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.GetMappingInformationFromDto, concreteDto.GetType().Name))
            {
                // Uses the dto's runtime type rather than TDto, so the metadata of the concrete
                // class is returned.
                resultIfFits = this.MappingInfoService.GetMappingInfos(concreteDto.GetType());
            }
            return resultIfFits;
        }

        private IEnumerable<DataMappingInfoForRelations> GetMappingInformationsForRelations(TDto concreteDto)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "NO dto has been given!");
            }

            IEnumerable<DataMappingInfoForRelations> mappingInfos;
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.GetMappingInformationsForRelations, concreteDto.GetType().Name))
            {
                // Unlike the plain column list, relation infos are not cached and are asked from
                // the service on every call; a null result is allowed and simply skips relation
                // mapping.
                mappingInfos = this.MappingInfoService.GetMappingInfosForRelations(concreteDto.GetType());
                scope.SetScopeReturnValue(null != mappingInfos ? "OK" : "<null>");
            }

            return mappingInfos;
        }

        private void MapPhysicalDataToDtoInstance(TDto concreteDto, SqlDataReader dataReader, IEnumerable<DataMappingInfo> mappingInfos)
        {
            // check parameters
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>");
            }
            if (null == dataReader)
            {
                throw new ArgumentNullException(nameof(dataReader), "dataReader is <null>");
            }
            if (null == mappingInfos)
            {
                throw new ArgumentNullException(nameof(mappingInfos), "mappingInfo is <null>");
            }

            using (DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.MapPhysicalDataToDtoInstance, null))
            {
                // Each entry pairs a PropertyInfo with a column name; the first entry that fails
                // stops the loop, leaving properties already set in place.
                foreach (var mappingInfo in mappingInfos)
                {
                    try
                    {
                        // The reader indexer looks the column up by name and throws
                        // IndexOutOfRangeException when the row has no such column, which is then
                        // wrapped below.
                        this.SetPropertyValueFromColumnValue(concreteDto, mappingInfo.Property, dataReader[mappingInfo.ColumnName]);
                    }
                    catch (Exception ex)
                    {
                        DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataToDtoInstance, ex);
                        // Any failure, whether a missing column, a failed conversion or a failing
                        // setter, surfaces as DmsDataAccessException with the original as inner
                        // exception.
                        throw new DmsDataAccessException("Exception while mapping from data reader to data transfer object.", ex);
                    }
                }
            }
        }

        private void SetPropertyValueFromColumnValue(IDmsBaseDto concreteDto, PropertyInfo property, object columnValue)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>");
            }

            // A null property or a null column value sets nothing, so the property keeps its
            // current value; DBNull.Value is not null and goes on to the checks below.
            if (null != columnValue && null != property)
            {
                // ask the type converter for conversion... but only if the types differ!
                if (columnValue.GetType() != property.PropertyType && !property.PropertyType.IsInstanceOfType(columnValue))
                {
                    columnValue = this.TypeConverter.ConvertTo(columnValue, property.PropertyType);
                }

                // store converted value into the property
                property.SetValue(concreteDto, columnValue, null);
            }
        }

        /// <summary>
        /// Diese Methode mappt die Spezial-Felder eines Child-Objektes.
        /// </summary>
        /// <param name="concreteDto">DTO</param>
        /// <param name="dataReader">Daten</param>
        /// <param name="mappingInfosForRelations">Mapping Informationen</param>
        private void MapPhysicalDataToRelatedDtoInstances(TDto concreteDto, SqlDataReader dataReader, IEnumerable<DataMappingInfoForRelations> mappingInfosForRelations)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "NO DTO given!");
            }
            if (null == dataReader)
            {
                throw new ArgumentNullException(nameof(dataReader), "NO data-reader given!");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.MapPhysicalDataToRelatedDtoInstances, concreteDto.GetType().Name))
            {
                // A null relation list means the dto has no relations and only the plain columns
                // are mapped.
                if (null != mappingInfosForRelations)
                {
                    foreach (var mappingInfo in mappingInfosForRelations)
                    {
                        // Relations whose foreign-key columns are empty are skipped entirely,
                        // leaving the parent's property as it was.
                        if (this.ForeignKeysArePresent(dataReader, mappingInfo))
                        {
                            // If the child cannot be created, the null returned here makes
                            // MapPhysicalDataToRelatedChild throw ArgumentNullException, which
                            // ends the whole mapping.
                            var relatedChild = this.CreateRelatedChild(mappingInfo);
                            this.MapPhysicalDataToRelatedChild(concreteDto, dataReader, mappingInfo, relatedChild);
                            this.SetRelatedChild(concreteDto, mappingInfo, relatedChild);
                            scope.RecordInformation("{0} processed", mappingInfo.Property.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an empty child DTO of the relation property's declared type through
        /// DmsServiceProvider; returns null, after recording an error, when the relation has no
        /// property or the provider returns nothing that is an IDmsBaseDto.
        /// </summary>
        private IDmsBaseDto CreateRelatedChild(DataMappingInfoForRelations mappingInfos)
        {
            IDmsBaseDto relatedDto = null;
            if (null != mappingInfos.Property)
            {
                relatedDto = DmsServiceProvider.GetDto(mappingInfos.Property.PropertyType) as IDmsBaseDto;
                if (null != relatedDto)
                {
                    DmsRecorder.Record(Reasons.Information, DataModelMappingModule.CreateRelatedChild, "CREATED: {0}", relatedDto.GetType().Name);
                }
                else
                {
                    DmsRecorder.RecordError(DataModelMappingModule.CreateRelatedChild, "CREATE FAILED!");
                }
            }
            else
            {
                DmsRecorder.RecordError(DataModelMappingModule.CreateRelatedChild, "NO property-info");
            }

            return relatedDto;
        }

        private void MapPhysicalDataToRelatedChild(IDmsBaseDto masterDto, SqlDataReader dataReader, DataMappingInfoForRelations mappingInfos, IDmsBaseDto relatedDto)
        {
            if (null == masterDto)
            {
                throw new ArgumentNullException(nameof(masterDto), "NO master-DTO given!");
            }
            if (null == dataReader)
            {
                throw new ArgumentNullException(nameof(dataReader), "NO dataReader given (<null>)!");
            }
            if (null == relatedDto)
            {
                throw new ArgumentNullException(nameof(relatedDto), "NO related-dto given (<null>)!");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.MapPhysicalDataToRelatedChild, relatedDto.GetType().Name))
            {
                // Both table names are part of the lookup key below, so the same column can feed
                // different child properties depending on which master and child tables are
                // paired.
                var masterTableName = masterDto.AsMappingInfoProvider().TableName;
                scope.RecordInformation(masterTableName);
                var relatedTableName = relatedDto.AsMappingInfoProvider().TableName;
                scope.RecordInformation(relatedTableName);

                // Only the columns listed for this relation are read; each needs a related
                // property name from DmsDataMappingMetadata and a matching property on the child
                // type.
                foreach (var columnName in mappingInfos.ColumnNames)
                {
                    var columnMappingKey = DmsDataMappingMetadata.MakeKeyForDestinationColumn(masterTableName, columnName, relatedTableName);
                    var propertyName = DmsDataMappingMetadata.GetRelatedPropertyName(columnMappingKey);
                    if (!string.IsNullOrEmpty(propertyName))
                    {
                        var relatedProperty = this.MappingInfoService.GetPropertyFromName(relatedDto.GetType(), propertyName);
                        if (null != relatedProperty)
                        {
                            object columnValue = null;
                            try
                            {
                                // A column missing from the row is recorded and leaves columnValue
                                // null, so the child property below is not set.
                                columnValue = dataReader[columnName];
                            }
                            catch
                            {
                                scope.RecordInformation("column NOT in DB: {0}", columnName);
                            }
                            this.SetPropertyValueFromColumnValue(relatedDto, relatedProperty, columnValue);
                        }
                        else
                        {
                            // A name without a matching property on the child type is recorded and
                            // the next column is processed.
                            DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataToRelatedChild, "NO property for " + propertyName);
                        }
                    }
                    else
                    {
                        // Likewise, a key with no registered property name is only recorded and
                        // does not stop the loop.
                        DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalDataToRelatedChild, "NO property-name for " + columnMappingKey);
                    }
                }
            }
        }

        private void SetRelatedChild(TDto concreteDto, DataMappingInfoForRelations mappingInfos, IDmsBaseDto relatedDto)
        {
            if (null == concreteDto)
            {
                throw new ArgumentNullException(nameof(concreteDto), "concreteDto is <null>!");
            }
            if (null == relatedDto)
            {
                throw new ArgumentNullException(nameof(relatedDto), "relatedDto is <null>!");
            }
            // Assigns the filled child to the parent's relation property; without a PropertyInfo
            // nothing is assigned and only an error is recorded.
            if (null != mappingInfos.Property)
            {
                mappingInfos.Property.SetValue(concreteDto, relatedDto, null);
                DmsRecorder.Record(Reasons.Information, DataModelMappingModule.SetRelatedChild, "SET");
            }
            else
            {
                DmsRecorder.RecordError(DataModelMappingModule.SetRelatedChild, "NO property-info");
            }
        }

        /// <summary>
        /// Decides whether a relation's child should be built from the current row: true when every
        /// foreign-key column holds a non-DBNull value or when no keys are listed.
        /// </summary>
        private bool ForeignKeysArePresent(SqlDataReader dataReader, DataMappingInfoForRelations mappingInfos)
        {
            var result = true;   // if no keys are mentioned, it is valid to continue: just make no there is no "condition"

            if (null == dataReader)
            {
                throw new ArgumentNullException(nameof(dataReader));
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DataModelMappingModule.ForeignKeysArePresent, null))
            {
                // A null key list leaves result true, so the child is always created.
                if (null != mappingInfos.ForeignKeys)
                {
                    foreach (var key in mappingInfos.ForeignKeys)
                    {
                        try
                        {
                            // For keys A and B where A holds 5 and B is DBNull, the loop stops at
                            // B and returns false, so no child is created.
                            if (dataReader[key] == DBNull.Value)
                            {
                                result = false;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A key column missing from the row makes the indexer throw; it is
                            // recorded and treated like an empty key.
                            DmsRecorder.RecordError(DataModelMappingModule.ForeignKeysArePresent, ex);
                            result = false;
                            break;
                        }
                    }
                }

                scope.SetScopeReturnValue(result);
            }
            return result;
        }
    }
}
