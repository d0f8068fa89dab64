/*
 * Resolves database table and column names for DTO properties by reading mapping attributes
 * through reflection and keeping the results in per-type dictionaries. Every public lookup first
 * asks a cache and falls back to reflection. Column and property lookups then fill two caches: a
 * per-property dictionary and a per-type sequence. Table names come from a temporary DTO instance
 * obtained from DmsServiceProvider and are cached per type. Each step opens a DmsRecorder scope
 * that traces its argument and outcome. Column, property and mapping-info lookups record failures
 * and rethrow them as DmsDataAccessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

using Torderel.PeldeRel.Shared.Base.Data.Services;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    
    /// <summary>Provide the information for mapping a database-column to an object's property and vice versa.</summary>
    [DmsService(typeof(IDmsDataMappingInfoService))]
    public sealed class DmsDataMappingInfoService : IDmsDataMappingInfoService
    {

        /// <summary>
        /// Given a property determine its database-column.
        /// </summary>
        /// <param name="propertyInfo">
        /// Property/field to determine database-column for.</param>
        /// <returns>Column-name or NULL.</returns>
        public string GetColumnNameForProperty
            (PropertyInfo propertyInfo)
        {

            // The check runs before the recording scope opens because the scope reads
            // propertyInfo.Name. A null argument therefore surfaces as a plain
            // ArgumentNullException, not wrapped and not traced.
            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo"
                    ,"propertyInfo is <null>!");
            } // if

            string result;

            // The scope is disposed on every exit path, including the rethrow in the catch below,
            // so the trace entry is always closed.
            using (var rec = DmsRecorder.RecordScope(Reasons
                .DataModelMapping
                    , OpCodes.DataModelMappingModule
                        .GetColumnNameForProperty
                    , propertyInfo.Name))
            {

                try
                {
                    // The cache answers only when the property's ReflectedType already has a
                    // per-property dictionary containing this name; otherwise it yields null.
                    result = GetColumnNameFromMappingInfoCache(propertyInfo);

                    // On a miss the reflected type is reflected and both caches are filled, so
                    // later calls for any property of that type are served from the cache. If the
                    // type was cached but the name was absent, the refill is refused and the
                    // result stays null.
                    if (string.IsNullOrEmpty(result))
                    {
                        result =
                            GetColumnNameFromUnderlyingDto(propertyInfo);
                    } // if
                } // try
                catch (Exception ex)
                {

                    // Any failure in the try block is recorded and then rewrapped. This includes
                    // argument exceptions from the helpers and a DmsDataAccessException from
                    // nested calls. Callers see only DmsDataAccessException, with the original as
                    // the inner exception.
                    DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                            .GetColumnNameForProperty
                        , ex);

                    throw new DmsDataAccessException(
                        $@"could not get column-name for " +
                            $@"property {propertyInfo.Name}", ex);

                } // catch

                // "<null>" is only a trace marker; the method itself still returns null or an
                // empty string.
                rec.SetScopeReturnValue(!string.IsNullOrEmpty(result)
                    ? result
                    : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Given a property from an observable-collection-field belonging
        /// to another object determine its associated column-name.
        /// </summary>
        /// <param name="parentChain">
        /// PropertyInfos give parents of the property-info given below.
        /// The first element holds the info of the Parent-DTO.</param>
        /// <param name="propertyInfo">
        /// PropertyInfo of a DTO in the observable-collection the parent
        /// refers to.</param>
        /// <returns>Column-name or NULL.</returns>
        public string GetParentColumnNameForProperty
            (PropertyInfo[] parentChain
                , PropertyInfo propertyInfo)
        {

            // An empty chain is rejected with the same ArgumentNullException as a null one,
            // because the code below needs element 0.
            if (parentChain == null
                || parentChain.Length == 0)
            {
                throw new ArgumentNullException("parentChain");
            } // if

            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo");
            } // if

            string result;

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping,
                    OpCodes.DataModelMappingModule
                        .GetParentColumnNameForProperty, propertyInfo.Name))
            {

                // Only parentChain[0] is read: its ReflectedType gives the parent table. The
                // lookup key is built from child table, child column and parent table. For
                // example, a child DTO in table ITEM whose property maps to column DOC_ID under
                // parent table DOC yields the key for (ITEM, DOC_ID, DOC). The master column
                // stored under that key is the result.
                try
                {

                    // Retrieve table-name for DTO and field-/property-name.
                    var childTableName =
                        GetTableNameFromDtoType(propertyInfo.ReflectedType);

                    // This goes through the public column lookup, so it may populate the caches. A
                    // failure arrives here already wrapped and is wrapped once more by the catch
                    // below.
                    var childPropertyName =
                        GetColumnNameForProperty(propertyInfo);

                    // Retrieve table-name for table-key.
                    var parentTableName =
                        GetTableNameFromDtoType(parentChain[0].ReflectedType);

                    // Determine the foreign-key the DTO/table is associated to.
                    result = DmsDataMappingMetadata.GetMasterColumnName(
                        DmsDataMappingMetadata.MakeKeyForDestinationColumn(
                            childTableName, childPropertyName, parentTableName));

                } // try
                catch (Exception ex)
                {

                    // Failures from table-name resolution, the nested column lookup or the
                    // metadata lookup all end up here.
                    DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                            .GetParentColumnNameForProperty, ex);

                    throw new DmsDataAccessException(
                        $@"could not get column-name for " +
                        $@"property {propertyInfo.Name}", ex);

                } // catch

                // As with the column lookup, "<null>" goes only to the trace; the caller receives
                // the real value.
                rec.SetScopeReturnValue(!string.IsNullOrEmpty(result)
                        ? result
                        : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Given a name of a field- or property-name of a DTO
        /// determine corresponding reflection info.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO to get reflection info from.</param>
        /// <param name="propertyName">
        /// Name of field or property to get reflection info for.</param>
        /// <returns>
        /// Reflection info object of certain property-name if any, otherwise NULL.
        /// </returns>
        public PropertyInfo GetPropertyFromName(Type typeOfDto, string propertyName)
        {

            // Both checks run before the scope opens, because the scope's format string uses
            // typeOfDto.Name and propertyName.
            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info specified!");
            }

            // An empty name is refused like a null one, since the per-property dictionaries are
            // keyed by non-empty property names.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName"
                    , "NO property-name specified!");
            }

            PropertyInfo result;

            using (var rec = DmsRecorder.RecordScope(
                Reasons.DataModelMapping
                , OpCodes.DataModelMappingModule.GetPropertyFromName
                , "{0} | {1}", typeOfDto.Name, propertyName))
            {

                try
                {

                    // Returns null when the type has no per-property dictionary yet, or when the
                    // name is missing from it; the latter case also records an error.
                    result = GetPropertyInfoFromMappingInfoCache(
                        typeOfDto, propertyName);
                    if (result == null)
                    {
                        // Reflection builds the per-property dictionary for the type and repeats
                        // the cache lookup. Only properties carrying exactly one mapping attribute
                        // can be found; any other name still yields null.
                        result = GetPropertyInfoFromDto(typeOfDto, propertyName);
                    }
                } // try
                catch (Exception ex)
                {

                    DmsRecorder.RecordError(
                        OpCodes.DataModelMappingModule.GetPropertyFromName, ex);

                    throw new DmsDataAccessException(
                        $"could not get property-info " +
                        $"for {propertyName}", ex);

                } // catch

                // The trace records only "OK" or "<null>", not the property itself.
                rec.SetScopeReturnValue(result != null
                    ? "OK"
                    : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Retrieve mapping information/attributes from a DTO.
        /// </summary>
        /// <param name="typeOfDto">
        /// Data Transfer Object to retrieve mapping information/attributes from.
        /// </param>
        /// <returns>
        /// Enumerable object with mapping infos if any, otherwise NULL.
        /// </returns>
        public IEnumerable<DataMappingInfo> GetMappingInfos(Type typeOfDto)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"typeOfDto is <null>!");
            } // if

            IEnumerable<DataMappingInfo> result;

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping,
                OpCodes.DataModelMappingModule.GetMappingInfos, typeOfDto.FullName))
            {

                try
                {

                    // The sequence cache is filled either here via reflection or by
                    // GetColumnNameFromUnderlyingDto, which stores a materialized array.
                    result = GetMappingInfoSequenceFromCache(typeOfDto);
                    if (result == null)
                    {
                        // Reflects the type and stores the resulting sequence, so the next call
                        // for this type is answered from the sequence cache.
                        result = GetMappingInfoSequenceFromDto(typeOfDto);
                    }
                } // try
                catch (Exception ex)
                {

                    DmsRecorder.RecordError(
                        OpCodes.DataModelMappingModule.GetMappingInfos, ex);

                    // Wrapping keeps the contract of the other public lookups: only
                    // DmsDataAccessException leaves this method after the argument check.
                    throw new DmsDataAccessException(
                        $"could not get mapping-info " +
                        $"for {typeOfDto.Name}", ex);

                } // catch

                rec.SetScopeReturnValue(result != null
                    ? "OK"
                    : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Given a type-object of DTO reflect mapping infos for
        /// its many-to-one and one-to-many relations.
        /// This method does NOT check for masters or slaves, it just
        /// delivers the column-names of associated tables and corresponding
        /// object- or DTO-propterties (field names).
        /// </summary>
        /// <param name="typeOfDto">.NET-type of DTO.</param>
        /// <returns>Collection of available relations.</returns>
        public IEnumerable<DataMappingInfoForRelations>
            GetMappingInfosForRelations(Type typeOfDto)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    , "NO type-info of DTO given!");
            }

            IEnumerable<DataMappingInfoForRelations> result;

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping,
                OpCodes.DataModelMappingModule.GetMappingInfosForRelations
                    , typeOfDto.Name))
            {

                // Unlike the column and property lookups, this method has no try/catch. Reflection
                // errors propagate unwrapped, though the scope is still disposed.
                result = GetMappingInfosForRelationsFromCache(typeOfDto);

                if (result == null)
                {
                    // The branch taken is recorded as information, so the trace shows whether
                    // reflection or the cache answered.
                    result = GetMappingInfosForRelationsFromDto(typeOfDto);
                    rec.RecordInformation("reflected DTO");
                } // if
                else
                {
                    rec.RecordInformation("taken from CACHE");
                } // else

            } // using

            return result;

        } // <<

        /// <summary>
        /// Reflect sub type object for API to identify DTO class.
        /// </summary>
        /// <param name="typeOfDto">.NET-type of Data Transfer Object (DTO).</param>
        /// <returns>Table-name or NULL.</returns>
        public string GetTableNameFromDtoType(Type typeOfDto)
        {

            // This method also has no try/catch, so exceptions from the service provider or the
            // DTO propagate as they are.
            string result = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto");
            } // if

            using (var rec = DmsRecorder.RecordScope(
                Reasons.DataModelMapping, OpCodes
                    .DataModelMappingModule.GetTableNameFromDtoType
                , typeOfDto.Name))
            {

                // Only non-empty names are ever added below. A type without a table name is
                // therefore resolved again on every call, each time through a new temporary DTO.
                if (TableNameCache.ContainsKey(typeOfDto))
                {
                    result = TableNameCache[typeOfDto];
                    rec.RecordInformation("from cache: {0}", result);
                } // if
                else
                {

                    // A temporary DTO instance is requested for the type, which also lets callers
                    // pass interface types. If the instance does not implement IDmsBaseDto, the
                    // cast yields null and the method returns null.
                    var dto = DmsServiceProvider.GetDto(typeOfDto) as IDmsBaseDto;

                    if (dto != null)
                    {

                        // The table name is read from the instance's mapping-info provider, not
                        // from attributes on the type.
                        result = dto.AsMappingInfoProvider().TableName;

                        if (!string.IsNullOrEmpty(result))
                        {
                            TableNameCache.Add(typeOfDto, result);
                        } // if
                        else
                        {

                            rec.RecordInformation(
                                $"ERR: NO table-name from temporary-DTO");

                        } // else
                    } // if
                    else
                    {
                        rec.RecordInformation("ERR: temporary-DTO is <null>");
                    } // else

                } // else

                // The raw result, possibly null, is handed to the trace here; there is no "<null>"
                // substitution as in the other lookups.
                rec.SetScopeReturnValue(result);

            } // using

            return result;

        } // <<

        /// <summary>Get collection-info having type-object as its key
        /// elements. Type-objects belong to DTOs, having field-/property-info 
        /// as a key element and column-names as a value element.</summary>
        private IDictionary<Type
            , IDictionary<string, DataMappingInfo>> MappingInfoCache
        {
            get
            {

                // Once the dictionary exists, the null check skips the LazyInitializer call. On a
                // first-access race, EnsureInitialized publishes one instance for all threads.
                // This only guards creation of the dictionary, not access to it.
                if (_mappingInfoCache == null)
                {
                    _mappingInfoCache = LazyInitializer.EnsureInitialized(
                        ref _mappingInfoCache, () =>
                        {
                            return new Dictionary<Type
                                , IDictionary<string, DataMappingInfo>>();
                        });
                } // if

                return _mappingInfoCache;

            } // get
        } // <<

        /// <summary>Cache database-table-info by type-of-DTO as
        /// key and its table-name as value element.</summary>
        private IDictionary<Type, string> TableNameCache
        {
            get
            {
                // Same lazy creation as the mapping-info cache: EnsureInitialized ensures a single
                // shared dictionary even if two callers arrive first at once.
                if (_tableNameCache == null)
                {
                    _tableNameCache = LazyInitializer.EnsureInitialized(
                        ref _tableNameCache, () =>
                        {
                            return new Dictionary<Type, string>();
                        });

                } // if

                return _tableNameCache;

            } // get
        } // <<

        /// <summary>Sequence DTO-/property-information which need to be requested
        /// frequently-used keying by type-of-DTO.</summary>
        private IDictionary<Type
            , IEnumerable<DataMappingInfo>> MappingInfoSequenceCache
        {
            get
            {
                // Created lazily like the other caches. It is keyed by DTO type and holds the
                // whole sequence of mapping infos for that type.
                if (_mappingInfoSequenceCache == null)
                {
                    _mappingInfoSequenceCache = LazyInitializer.EnsureInitialized(
                        ref _mappingInfoSequenceCache, () =>
                        {
                            return new Dictionary<Type
                                , IEnumerable<DataMappingInfo>>();
                        });
                } // if

                return _mappingInfoSequenceCache;

            } // get
        } // <<

        /// <summary>Sequence DTO-/property-relations-information which need to be
        /// requested frequently-used keying by type-of-DTO.</summary>
        private IDictionary<Type
            , IEnumerable<DataMappingInfoForRelations>> MappingInfoRelationsCache
        {
            get
            {
                // Created lazily like the other caches. It is keyed by DTO type and holds the
                // relation infos read only by GetMappingInfosForRelationsFromCache.
                if (_mappingInfoReleationsCache == null)
                {
                    _mappingInfoReleationsCache = LazyInitializer.EnsureInitialized(
                        ref _mappingInfoReleationsCache, () =>
                        {
                            return new Dictionary<Type
                                , IEnumerable<DataMappingInfoForRelations>>();
                        });

                } // if

                return _mappingInfoReleationsCache;

            } // get
        } // <<

        /// <summary>
        /// Given a property determine its database-column.
        /// </summary>
        /// <param name="propertyInfo">Property/field to determine database-
        /// column for.</param>
        /// <returns>Column-name or NULL.</returns>
        private string GetColumnNameFromMappingInfoCache(PropertyInfo propertyInfo)
        {

            string result = null;

            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo"
                    , "propertyInfo is <null>");
            } // if

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping,
                OpCodes.DataModelMappingModule.GetColumnNameFromMappingInfoCache
                    , propertyInfo.Name))
            {

                // The cache is keyed by ReflectedType, the type the PropertyInfo was obtained
                // through, not DeclaringType. An inherited property fetched via a derived type
                // therefore uses the derived type's entry.
                if (propertyInfo.ReflectedType != null)
                {

                    rec.RecordInformation("reflected-type {0}"
                        , propertyInfo.ReflectedType.Name);

                    // A missing type entry is the normal first-access case and is only traced as
                    // information. A missing property under a cached type is recorded as an error.
                    if (MappingInfoCache.ContainsKey(propertyInfo.ReflectedType))
                    {

                        IDictionary<string, DataMappingInfo> mapping =
                            MappingInfoCache[propertyInfo.ReflectedType];

                        if (mapping != null)
                        {
                            if (mapping.ContainsKey(propertyInfo.Name))
                            {
                                // For example, if the cached dictionary maps "Title" to an info
                                // with ColumnName "TITLE", a PropertyInfo named Title yields
                                // "TITLE".
                                result = mapping[propertyInfo.Name].ColumnName;
                            } // if
                            else
                            {
                                DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                                        .GetColumnNameFromMappingInfoCache
                                        , "NO such property!");
                            } // else
                        } // if
                        else
                        {
                            DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                                    .GetColumnNameFromMappingInfoCache
                                    , "NO mapping-infos!");
                        } // else


                    } // if
                    else
                    {
                        rec.RecordInformation("reflected-type " +

                            "'{0}' NOT in cache...", propertyInfo.ReflectedType);

                    } // else

                } // if
                else
                {

                    // Without a reflected type there is no cache key, so the method records an
                    // error and returns null.
                    rec.RecordInformation("NO reflected-type!");

                    DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                            .GetColumnNameFromMappingInfoCache
                            , "reflected-type is <null>!");

                } // else

                // The trace gets the column name or "<null>"; an empty string is never stored as a
                // result by the cache builder anyway.
                rec.SetScopeReturnValue(!string.IsNullOrEmpty(result)
                        ? result
                        : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Determine reflection-information for a given
        /// DTO-type and certain property-name (field-/property-info).
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO.</param>
        /// <param name="propertyName">
        /// Name of field or property to get reflection-info for.</param>
        /// <returns>Reflection-info object if any, otherwise NULL.</returns>
        private PropertyInfo GetPropertyInfoFromMappingInfoCache(
            Type typeOfDto, string propertyName)
        {

            // No recording scope here. An uncached type returns null silently, while a cached type
            // lacking the name records an error.
            PropertyInfo result = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info given!");
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName"
                    ,"NO property-name given!");
            }

            // The dictionary is keyed by property name only, so the lookup is case-sensitive and
            // ignores the property's type.
            if (MappingInfoCache.ContainsKey(typeOfDto))
            {

                IDictionary<string, DataMappingInfo> mapping =
                    MappingInfoCache[typeOfDto];

                if (mapping != null)
                {
                    if (mapping.ContainsKey(propertyName))
                    {
                        // Returns the PropertyInfo stored at cache-build time, taken from the
                        // reflected DTO type. For interface arguments this is the concrete class's
                        // property, not the interface's.
                        result = mapping[propertyName].Property;
                    } // if
                    else
                    {
                        DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                                .GetPropertyInfoFromMappingInfoCache,
                            "mapping-dictionary DOES NOT contain property");

                    } // else
                } // if
                else
                {
                    DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                            .GetPropertyInfoFromMappingInfoCache,
                        "NO mapping-dictionary for DTO");
                } // else
            } // if

            return result;

        } // <<

        /// <summary>
        /// Retrieve an element from the reflection-info of a DTO.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO to search for field/property information.
        /// </param>
        /// <param name="propertyName">
        /// Name of (obviously public) field or property to retrieve
        /// reflection-info.
        /// </param>
        /// <returns>
        /// Reflection-info if any, otherwise NULL.
        /// </returns>
        private PropertyInfo GetPropertyInfoFromDto(
            Type typeOfDto, string propertyName)
        {

            PropertyInfo result = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info for DTO given!");
            } // if

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName"
                    ,"NO property-name given!");
            } // if

            // Goes through the public GetMappingInfos. This adds its own scope and exception
            // wrapping, and stores the sequence in the sequence cache as a side effect.
            var mappingInfo = GetMappingInfos(typeOfDto);
            if (mappingInfo != null)
            {

                // Builds the per-property dictionary from the sequence. If the type is already
                // present, as when the earlier lookup failed only on the name, the existing entry
                // stays, an error is recorded and the lookup below returns null again.
                AddMappingInfoToMappingInfoCache(typeOfDto, mappingInfo);

                // The answer always comes from the cache, so it matches what later cached lookups
                // return for the same type and name.
                result =
                    GetPropertyInfoFromMappingInfoCache(typeOfDto, propertyName);

            } // if

            return result;

        } // <<

        /// <summary>
        /// Determine column-names from annotation of underlying DTO and
        /// pool it in chache.
        /// </summary>
        /// <param name="propertyInfo">
        /// Reflection-info of property to get column-name from.
        /// </param>
        /// <returns>Column-name or NULL.</returns>
        private string GetColumnNameFromUnderlyingDto(PropertyInfo propertyInfo)
        {

            string result = null;

            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo"
                    , "propertyInfo is <null>.");
            } // if

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping, OpCodes
                .DataModelMappingModule.GetColumnNameFromUnderlyingDto
                    , propertyInfo.Name))
            {

                // PropertyInfo.ReflectedType is the cache key used throughout, so nothing can be
                // cached without it.
                if (propertyInfo.ReflectedType != null)
                {

                    var mappingInfo =
                        GetMappingInformation(propertyInfo.ReflectedType);

                    // GetMappingInformation returns a query, so ToArray runs the reflection once
                    // here. Both caches then share the same materialized array instead of
                    // re-running the query.
                    var mappingInfos = mappingInfo as DataMappingInfo[]
                                       ?? mappingInfo.ToArray();

                    // Both caches must be filled before the lookup below, which reads only the
                    // per-property cache.
                    AddMappingInfoToMappingInfoCache(propertyInfo, mappingInfos);

                    // If the type already has a sequence, this call keeps the existing one and
                    // discards the array.
                    AddMappingInfoToMappingInfoSequenceCache(
                        propertyInfo.ReflectedType, mappingInfos);

                    // Returns null if the property has no single mapping attribute, or if the
                    // type's per-property entry existed already and lacked this name.
                    result = GetColumnNameFromMappingInfoCache(propertyInfo);

                } // if
                else
                {

                    rec.RecordInformation("NO reflected-type!");

                    DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                            .GetColumnNameFromUnderlyingDto
                            , "reflected-type is <null>!");

                } // else

            } // using

            return result;

        } // <<

        /// <summary>
        /// Given a type of DTO (Data Transfer Object) determine all mapping-information.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO to extract mapping-information from.
        /// </param>
        /// <returns>
        /// Enumerable type-collection object holding mapping-information.
        /// </returns>
        private IEnumerable<DataMappingInfo> GetMappingInformation(Type typeOfDto)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    , "typeOfDto is <null>.");
            } // if

            IEnumerable<DataMappingInfo> result;
            using (var rec =
                   DmsRecorder.RecordScope(Reasons.DataModelMapping,
                       OpCodes.DataModelMappingModule.GetMappingInformation
                           , typeOfDto.Name))
            {

                Type dtoType;

                // For an interface, a DTO instance is requested from the service provider and its
                // runtime class is reflected instead. The attributes are read from that class's
                // properties.
                if (typeOfDto.IsInterface)
                {

                    object tempDto =
                        DmsServiceProvider.GetDto(typeOfDto);

                    dtoType = tempDto.GetType();

                } // if
                else
                {
                    dtoType = typeOfDto;
                } // else

                // Traces the concrete type name that is actually reflected, which differs from the
                // scope argument when an interface was passed.
                rec.RecordInformation(dtoType.Name);

                /* ReSharper disable PossibleMultipleEnumeration */

                result =
                    from propertyInfo in dtoType.GetProperties(
                        BindingFlags.Instance | BindingFlags.Public)
                    select new
                    {
                        // Each public instance property is paired with its mapping attributes. The
                        // following filter keeps only properties with exactly one such attribute;
                        // properties with none or with several are silently skipped.
                        propertyInfo,
                        attribs =
                            propertyInfo.GetCustomAttributes(
                                typeof(DmsDataModelMappingAttribute), true)
                    }
                    into n
                    where n.attribs != null && n.attribs.Length == 1
                    select new
                    {
                        // The cast cannot fail for entries that pass the filter, because
                        // GetCustomAttributes was asked for this attribute type.
                        n,
                        dataModelMapping =
                          n.attribs[0] as DmsDataModelMappingAttribute
                    }
                    into n
                    select new DataMappingInfo
                    {
                        // Each kept property becomes one info pairing the PropertyInfo with the
                        // attribute's column name. For example, a property Title with ColumnName
                        // "TITLE" gives (Title, "TITLE").
                        Property = n.n.propertyInfo
                        ,
                        ColumnName = n.dataModelMapping.ColumnName
                    };

                /* ReSharper restore PossibleMultipleEnumeration */

            } // using

            // The query is deferred: properties and attributes are read when a caller enumerates
            // the result, after this scope has been disposed, and on each enumeration.
            return result;

        } // <<

        /// <summary>
        /// Add mapping information from .NET-type of DTO to dictionary-cache.
        /// </summary>
        /// <param name="propertyInfo">
        /// Property-info to take a type of DTO from.
        /// </param>
        /// <param name="mappingInfos">
        /// Collection of right hand side element of dictionary.
        /// </param>
        private void AddMappingInfoToMappingInfoCache
            (PropertyInfo propertyInfo
                , IEnumerable<DataMappingInfo> mappingInfos)
        {

            // Delegates using ReflectedType as the key. This matches the key
            // GetColumnNameFromMappingInfoCache reads, so a later lookup through the same
            // PropertyInfo hits.
            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo"
                    , "propertyInfo is <null>");
            } // if

            if (mappingInfos == null)
            {
                throw new ArgumentNullException("mappingInfos"
                    , "mappingInfos is <null>");
            } // if

            AddMappingInfoToMappingInfoCache(propertyInfo.ReflectedType
                , mappingInfos);

        } // <<

        /// <summary>
        /// Add mapping information from .NET-type of DTO to dictionary-cache.
        /// </summary>
        /// <param name="typeOfDto">.NET-type of left hand side dictionary-element.</param>
        /// <param name="mappingInfos">Collection of right hand side element
        /// of dictionary.</param>
        private void AddMappingInfoToMappingInfoCache(
            Type typeOfDto, IEnumerable<DataMappingInfo> mappingInfos)
        {

            // The dictionary is built before the presence check, so enumerating mappingInfos
            // happens even when the type is already cached.
            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info for DTO given");
            } // if

            if (mappingInfos == null)
            {
                throw new ArgumentNullException("mappingInfos"
                    , "mappingInfos is <null>");
            } // if

            IDictionary<string, DataMappingInfo> propertyMapping =
                new Dictionary<string, DataMappingInfo>();

            foreach (var mappingInfo in mappingInfos)
            {
                // The key is the property name. If two infos share a name, Add throws
                // ArgumentException and nothing is cached for the type.
                propertyMapping.Add(mappingInfo.Property.Name, mappingInfo);
            } // foreach

            // The first dictionary stored for a type wins. A later one is discarded, and an error
            // is recorded instead of throwing.
            if (!MappingInfoCache.ContainsKey(typeOfDto))
            {
                MappingInfoCache.Add(typeOfDto, propertyMapping);
            } // if
            else
            {

                DmsRecorder.RecordError(OpCodes.DataModelMappingModule
                        .AddMappingInfoToMappingInfoCache
                        , "element ALREADY exists! -> not possible HERE");

            } // else

        } // <<

        /// <summary>
        /// Add collection of mapping information to cache.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO.
        /// </param>
        /// <param name="mappingInfo">
        /// Collection of mapping information.
        /// </param>
        private void AddMappingInfoToMappingInfoSequenceCache(
            Type typeOfDto, IEnumerable<DataMappingInfo> mappingInfo)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    , "typeOfDto is <null>!");
            } // if

            if (mappingInfo == null)
            {
                throw new ArgumentNullException("mappingInfo"
                    , "mappingInfo is <null>!");
            } // if

            // Silently keeps the first sequence stored for a type. No error is recorded here,
            // unlike the per-property cache.
            if (!MappingInfoSequenceCache.ContainsKey(typeOfDto))
            {
                MappingInfoSequenceCache.Add(typeOfDto, mappingInfo);
            } // if

        } // <<

        /// <summary>
        /// Retrieve collection of DTO-/property-information for given
        /// DTO-type object.
        /// </summary>
        /// <param name="typeOfDto">.NET-type of DTO(Data Transfer Object) class
        /// to get information from.</param>
        /// <returns>Collection of mapping-information if any, otherwise NULL.</returns>
        private IEnumerable<DataMappingInfo>
            GetMappingInfoSequenceFromCache(Type typeOfDto)
        {

            IEnumerable<DataMappingInfo> result = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    , "typeOfDto is <null>!");
            }

            using (var rec = DmsRecorder.RecordScope(
                Reasons.DataModelMapping, OpCodes.DataModelMappingModule
                    .GetMappingInfoSequenceFromCache, typeOfDto.Name))
            {
                // A type appears here after GetColumnNameFromUnderlyingDto or
                // GetMappingInfoSequenceFromDto ran for it.
                if (MappingInfoSequenceCache.ContainsKey(typeOfDto))
                {
                    result = MappingInfoSequenceCache[typeOfDto];
                } // if

                // "FOUND" or "<null>" is traced so the trace shows cache hits separately from
                // reflection.
                rec.SetScopeReturnValue(result != null
                    ? "FOUND"
                    : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Retrieve DTO(Data Transfer Object)-information from .NET-type
        /// and pool this sequence for other accesses. For the beginning
        /// you may use this method and the GetMappingInfoSequenceFromCache()-
        /// method for performance.
        /// </summary>
        /// <param name="typeOfDto">.NET-type of DTO class to get information
        /// from.</param>
        /// <returns>Collection of DTO-information from .NET-type.</returns>
        private IEnumerable<DataMappingInfo> GetMappingInfoSequenceFromDto(
            Type typeOfDto)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"typeOfDto is <null>!");
            }

            IEnumerable<DataMappingInfo> result;

            using (var rec = DmsRecorder.RecordScope(Reasons.DataModelMapping,
                OpCodes.DataModelMappingModule.GetMappingInfoSequenceFromDto, typeOfDto.Name))
            {

                // The query from GetMappingInformation is stored in the cache as returned. For
                // this type, later cache hits hand out that same query object.
                result = GetMappingInformation(typeOfDto);

                if (result != null)
                {
                    AddMappingInfoToMappingInfoSequenceCache(typeOfDto, result);
                } // if

                // The trace only says whether a sequence was produced; its length is not known
                // until it is enumerated.
                rec.SetScopeReturnValue(result != null
                    ? "Sequence OK"
                    : "<null>");

            } // using

            return result;

        } // <<

        /// <summary>
        /// Get collection of DTO-relations from cache for frequently use.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO to get collection of DTO-info for relations.
        /// </param>
        /// <returns>
        /// Collection of DTO-relations from cache.
        /// </returns>
        private IEnumerable<DataMappingInfoForRelations>
            GetMappingInfosForRelationsFromCache(Type typeOfDto)
        {

            IEnumerable<DataMappingInfoForRelations> result = null;

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info specified for DTO!");
            }

            // Entries are only ever read from this cache by this method; a miss returns null and
            // sends the caller to reflection.
            if (MappingInfoRelationsCache.ContainsKey(typeOfDto))
            {
                result = MappingInfoRelationsCache[typeOfDto];
            } // if

            return result;

        } // <<

        /// <summary>
        /// Reflect collection of available DTO-relations from .NET-type.
        /// </summary>
        /// <param name="typeOfDto">
        /// .NET-type of DTO to get collection fo DTO-relations from.
        /// </param>
        /// <returns>
        /// Collection of DTO-relations.
        /// </returns>
        private
            IEnumerable<DataMappingInfoForRelations>
            GetMappingInfosForRelationsFromDto(Type typeOfDto)
        {

            if (typeOfDto == null)
            {
                throw new ArgumentNullException("typeOfDto"
                    ,"NO type-info for DTO has been given!");
            }

            // GetProperties() without flags returns public instance and static properties.
            // Attributes are read without inheritance, and the first of any number of relation
            // attributes is taken. Its ColumnNames and ForeignKeys are copied unchanged.
            using (DmsRecorder.RecordScope(Reasons.DataModelMapping,
                OpCodes.DataModelMappingModule.GetMappingInfosForRelationsFromDto
                    , typeOfDto.Name))
            {

                IEnumerable<DataMappingInfoForRelations> result;

                /* ReSharper disable PossibleMultipleEnumeration */

                var relations =
                    from property in typeOfDto.GetProperties()
                    select
                        new
                        {
                            property,
                            attributes =
                                property.GetCustomAttributes(
                                    typeof(DmsDataModelMappingsAttribute), false)
                        }
                    into n
                    where
                        n.attributes != null && n.attributes.Length != 0
                    select
                        new
                        {
                            n, relationsAttribute =
                                 n
                                     .attributes[0] as DmsDataModelMappingsAttribute
                        }
                    into n
                    select
                        new DataMappingInfoForRelations
                        {
                            Property = n.n.property
                            ,
                            ColumnNames = n.relationsAttribute.ColumnNames
                            ,
                            ForeignKeys = n.relationsAttribute.ForeignKeys
                        };

                /* ReSharper restore PossibleMultipleEnumeration */

                result = relations;

                // Returning inside the using disposes the scope now. The query itself runs later,
                // when the caller enumerates it.
                return result;

            } // using

        } // <<

        /// <summary>
        /// Dictionary to hold specific info of accessed DTOs keyed
        /// by property-name.
        /// </summary>
        private IDictionary<Type, IDictionary<string, DataMappingInfo>>
            _mappingInfoCache;

        /// <summary>
        /// Dictionary to hold all info of accessed DTOs as a dynamic sequence.
        /// </summary>
        private IDictionary<Type, IEnumerable<DataMappingInfo>>
            _mappingInfoSequenceCache;

        /// <summary>
        /// Dictionary to have many-to-one and one-to-many relations of
        /// a DTO as a kind static IEnumerable-object.
        /// </summary>
        private IDictionary<Type, IEnumerable<DataMappingInfoForRelations>>
            _mappingInfoReleationsCache;

        /// <summary>
        /// Dictionary to have table-names of accessed DTOs, keyed by
        /// Type-object.
        /// </summary>
        private IDictionary<Type, string> _tableNameCache;

    } // DmsDataMappingInfoService
} // Torderel.PeldeRel.Shared.Base.Data.Mapping
