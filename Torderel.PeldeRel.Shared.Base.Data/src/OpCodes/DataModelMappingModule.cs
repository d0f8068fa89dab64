/*
 * Defines the tracing codes of the data-mapping module, grouped by number ranges. Codes 1 and 2
 * cover mapping database or physical data to objects, and 10 to 34 cover the individual
 * mapping-information, relation, column-name and property lookups. Code 40 covers reading the
 * embedded mapping metadata, which DmsDataMappingMetadata in this document logs. Codes 45 to 48
 * cover the steps of a base mapping run, and 49 to 56 cover entity-specific mapping. The gaps 3–9,
 * 35–39 and 41–44 hold no code. All fields are static, created once during type initialization by
 * Create and only read afterwards.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Provides constant definitions for <see cref="OPCode"/>s which are used by
    /// data-related module DataModelMapping.
    /// </summary>
    public sealed class DataModelMappingModule : SharedLayerDataComponent
    {
        #region Instance support

        /// <summary>
        /// Module value shared by every code in this class. Other data modules use the same
        /// numbers; the composite service and the connection manager both start at 1. Only this
        /// module value keeps Map (1) apart from GetDataModelManager (1) in a log. Being a
        /// constant, it needs no initialization order relative to the static fields that use it.
        /// </summary>
        private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.DmsDataModelMapping;

        /// <summary>
        /// Creates one code from a module-local number and optional tags; every field here keeps
        /// the default of none. The number must not be reused inside this class, and Create does
        /// not check that. The entity codes from 49 on come in pairs: the odd number marks mapping
        /// database data for an entity and the next even number marks mapping physical data for the
        /// same entity, as in MapPerson 49 and MapPhysicalDataPerson 50. The next free pair after
        /// the event codes is 57 and 58.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Arguments go to the OPCode constructor in this order: the domain inherited through
            // the base class, the data component cast to int twice, this module's value cast to
            // int, the number and the tags. A log entry for DeserializeMappingMetadata therefore
            // carries this module's value together with number 40.
            return new OPCode(DOMAIN, (int)COMPONENT, (int)COMPONENT, (int)DataModelMappingModule.MODULE, code, tags);
        }

        #endregion Instance support

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of data from database systems (teaming and saperion) to DTO instances.
        /// </summary>
        public static readonly OPCode Map = Create(1);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of physical data (maybe from database or local memory) to DTO instances.
        /// </summary>
        public static readonly OPCode MapPhysicalData = Create(2);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of database data (teaming and saperion) to DTO instances.
        /// </summary>
        public static readonly OPCode MapDtoInstance = Create(10);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInformation-methods.
        /// </summary>
        public static readonly OPCode GetMappingInformation = Create(11);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInformationFromDto-method.
        /// </summary>
        public static readonly OPCode GetMappingInformationFromDto = Create(12);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called MapPhysicalDataToDtoInstance-method.
        /// </summary>
        public static readonly OPCode MapPhysicalDataToDtoInstance = Create(13);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInformationsForRelations-method.
        /// </summary>
        public static readonly OPCode GetMappingInformationsForRelations = Create(14);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called MapPhysicalDataToRelatedDtoInstances-method.
        /// </summary>
        public static readonly OPCode MapPhysicalDataToRelatedDtoInstances = Create(15);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called CreateRelatedChild-method.
        /// </summary>
        public static readonly OPCode CreateRelatedChild = Create(16);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called SetRelatedChild-method.
        /// </summary>
        public static readonly OPCode SetRelatedChild = Create(17);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called MapPhysicalDataToRelatedChild-method.
        /// </summary>
        public static readonly OPCode MapPhysicalDataToRelatedChild = Create(18);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called ForeignKeysArePresent-method.
        /// </summary>
        public static readonly OPCode ForeignKeysArePresent = Create(19);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetColumnNameForProperty-method.
        /// </summary>
        public static readonly OPCode GetColumnNameForProperty = Create(20);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetColumnNameFromMappingInfoCache-method.
        /// </summary>
        public static readonly OPCode GetColumnNameFromMappingInfoCache = Create(21);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetColumnNameFromUnderlyingDto-method.
        /// </summary>
        public static readonly OPCode GetColumnNameFromUnderlyingDto = Create(22);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called AddMappingInfoToMappingInfoCache-method.
        /// </summary>
        public static readonly OPCode AddMappingInfoToMappingInfoCache = Create(23);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfos-method.
        /// </summary>
        public static readonly OPCode GetMappingInfos = Create(24);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfoSequenceFromCache-method.
        /// </summary>
        public static readonly OPCode GetMappingInfoSequenceFromCache = Create(25);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfoSequenceFromDto-method.
        /// </summary>
        public static readonly OPCode GetMappingInfoSequenceFromDto = Create(26);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfosForRelations-method.
        /// </summary>
        public static readonly OPCode GetMappingInfosForRelations = Create(27);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfosForRelationsFromCache-method.
        /// </summary>
        public static readonly OPCode GetMappingInfosForRelationsFromCache = Create(28);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetMappingInfosForRelationsFromDto-method.
        /// </summary>
        public static readonly OPCode GetMappingInfosForRelationsFromDto = Create(29);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetPropertyFromName-method.
        /// </summary>
        public static readonly OPCode GetPropertyFromName = Create(30);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetPropertyInfoFromMappingInfoCache-method.
        /// </summary>
        public static readonly OPCode GetPropertyInfoFromMappingInfoCache = Create(31);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetPropertyInfoFromDto-method.
        /// </summary>
        public static readonly OPCode GetPropertyInfoFromDto = Create(32);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetParentColumnNameForProperty-method.
        /// </summary>
        public static readonly OPCode GetParentColumnNameForProperty = Create(33);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called GetTableNameFromDtoType-method.
        /// </summary>
        public static readonly OPCode GetTableNameFromDtoType = Create(34);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with deserialization of mapping metadata.
        /// </summary>
        public static readonly OPCode DeserializeMappingMetadata = Create(40);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called "Map"-method of inhereted class.
        /// </summary>
        public static readonly OPCode BaseMap = Create(45);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called "MapStaticDocumentProperties"-method.
        /// </summary>
        public static readonly OPCode BaseMapStaticDocumentProperties = Create(46);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called "MapDynamicDocumentProperties"-method.
        /// </summary>
        public static readonly OPCode BaseMapDynamicDocumentProperties = Create(47);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with called "MapDerivedProperties"-method.
        /// </summary>
        public static readonly OPCode BaseMapDerivedProperties = Create(48);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of database data to DTO instances for person entity.
        /// </summary>
        public static readonly OPCode MapPerson = Create(49);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of physical data (maybe from database or local memory) to DTO instances for person entity.
        /// </summary>
        public static readonly OPCode MapPhysicalDataPerson = Create(50);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of database data (teaming and saperion) to DTO instances for seminar entity.
        /// </summary>
        public static readonly OPCode MapSeminar = Create(51);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of physical data (maybe from database or local memory) to DTO instances for seminar entity.
        /// </summary>
        public static readonly OPCode MapPhysicalDataSeminar = Create(52);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of database data (teaming and saperion) to DTO instances for file-number entity.
        /// </summary>
        public static readonly OPCode MapFileNumber = Create(53);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of physical data (maybe from database or local memory) to DTO instances for file-number entity.
        /// </summary>
        public static readonly OPCode MapPhysicalDataFileNumber = Create(54);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of database data (teaming and saperion) to DTO instances for event entity.
        /// </summary>
        public static readonly OPCode MapEvent = Create(55);

        /// <summary>
        /// Gets an <see cref="OPCode"/> representing the code for creation or resolving of log-entries in context with mapping
        /// of physical data (maybe from database or local memory) to DTO instances for event entity.
        /// </summary>
        public static readonly OPCode MapPhysicalDataEvent = Create(56);
    }
}
