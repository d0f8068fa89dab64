/*
 * Loads an embedded XML resource listing table relations and turns it into two static lookup
 * tables. Each relation gives a master table and column, a related table and column, and a related
 * property name. One table maps master table, master column and related table to the related
 * column and property name; the other maps related table, related column and master table back to
 * the master column. The internal Get methods check the key, trigger loading once through
 * EnsureValidMetadata, and return the stored value, or null for an unknown key. The type itself is
 * also the XML root that the serializer fills through FieldMappings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Base.Data.Services
{
    /// <summary>
    /// Provides structured data access to available mapping metadata.
    /// </summary>
    [XmlSerializerAssembly]
    [XmlRoot("MappingMetadata")]
    public sealed class DmsDataMappingMetadata
    {
        #region Fields

        /// <summary>
        /// Manifest name of the embedded resource that DeserializeMappingMetadata reads; if no
        /// resource has this name, the stream is null and nothing is loaded.
        /// </summary>
        private const string MetadataResourceName = "Torderel.PeldeRel.Shared.Base.Data.PlugIn.Mapping.MappingMetadata.DmsDataMappingMetadata.xml";

        private static DmsDataMappingMetadata _mappingMetadata;
        private static bool _mappingMetadataLoaded;
        private static object _mappingMetadataLock;

        /// <summary>
        /// Keyed by master table, master column and related table; the value holds the related
        /// column as Item1 and the related property name as Item2.
        /// </summary>
        private static IDictionary<string, Tuple<string, string>> _targetRelatedInfos;
        /// <summary>
        /// Keyed the other way round, by related table, related column and master table, with the
        /// master column as value.
        /// </summary>
        private static IDictionary<string, string> _targetMasterColumns;

        private List<FieldMapping> _fieldMappings;
        #endregion Fields

        #region Internal area

        #region Static methods

        /// <summary>
        /// Joins the three names with underscores, so table A, column B and target table C give
        /// A_B_C. Callers must build lookup keys with this same method and argument order.
        /// </summary>
        internal static string MakeKeyForDestinationColumn(string table, string column, string targetTable)
        {
            return string.Concat(table, "_", column, "_", targetTable);
        }

        /// <summary>
        /// Returns Item1 of the related-infos entry, or null when the key is unknown. Loading runs
        /// before the lookup, so the table is filled on first use.
        /// </summary>
        internal static string GetRelatedColumnName(string key)
        {
            string relatedColumn = null;

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null>!");
            }

            EnsureValidMetadata();

            if (DmsDataMappingMetadata.TargetRelatedInfos.ContainsKey(key))
            {
                relatedColumn = DmsDataMappingMetadata.TargetRelatedInfos[key].Item1;
            }

            return relatedColumn;
        }

        /// <summary>
        /// Same lookup as GetRelatedColumnName, but returns Item2, the related property name.
        /// </summary>
        internal static string GetRelatedPropertyName(string key)
        {
            string relatedProperty = null;

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key", "key is <null>!");
            }

            EnsureValidMetadata();

            if (DmsDataMappingMetadata.TargetRelatedInfos.ContainsKey(key))
            {
                relatedProperty = DmsDataMappingMetadata.TargetRelatedInfos[key].Item2;
            }

            return relatedProperty;
        }

        /// <summary>
        /// Looks up the master column for a key built from related table, related column and master
        /// table; returns null when no relation matches.
        /// </summary>
        internal static string GetMasterColumnName(string key)
        {
            string masterColumn = null;

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            EnsureValidMetadata();

            if (TargetMasterColumns.ContainsKey(key))
            {
                masterColumn = TargetMasterColumns[key];
            }

            return masterColumn;
        }

        #endregion Static methods

        #region Static properties

        private static DmsDataMappingMetadata MappingMetadata
        {
            get
            {
                if (_mappingMetadata == null)
                {
                    // EnsureInitialized runs the factory once under a lock and stores its result,
                    // even when that result is null.
                    _mappingMetadata = LazyInitializer.EnsureInitialized(
                        ref _mappingMetadata,
                            ref _mappingMetadataLoaded,
                            ref _mappingMetadataLock,
                            DeserializeMappingMetadata);
                }

                return _mappingMetadata;
            }
        }

        private static IDictionary<string, Tuple<string, string>> TargetRelatedInfos
        {
            get
            {
                if (_targetRelatedInfos == null)
                {
                    _targetRelatedInfos = LazyInitializer.EnsureInitialized(
                        ref _targetRelatedInfos,
                            () =>
                            {
                                // A concurrent dictionary, so lookups can run while another thread
                                // fills it. It starts empty and only
                                // ConvertToDictionaryForRelatedInfos fills it.
                                var targetRelatedInfos =
                                    new ConcurrentDictionary<string, Tuple<string, string>>();

                                _targetRelatedInfos = targetRelatedInfos;

                                return targetRelatedInfos;
                            });
                }

                return _targetRelatedInfos;
            }
        }

        private static IDictionary<string, string> TargetMasterColumns
        {
            get
            {
                if (_targetMasterColumns == null)
                {
                    _targetMasterColumns = LazyInitializer.EnsureInitialized(
                        ref _targetMasterColumns,
                            () =>
                            {
                                var targetMasterColumns =
                                    new ConcurrentDictionary<string, string>();

                                _targetMasterColumns = targetMasterColumns;

                                return targetMasterColumns;
                            });
                }

                return _targetMasterColumns;
            }
        }

        #endregion Static properties
        #endregion Internal area

        #region Private area

        #region Static method

        private static DmsDataMappingMetadata DeserializeMappingMetadata()
        {
            DmsDataMappingMetadata mappingMetadata = null;

            using (var scope = DmsRecorder.RecordScope(Reasons.GenericUseCase, DataModelMappingModule.DeserializeMappingMetadata, "Deserialize"))
            {
                try
                {
                    // Looks the resource up in the assembly that contains this code. A null stream
                    // means the resource is absent, and the method returns null without filling
                    // the lookups.
                    var stream = Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(DmsDataMappingMetadata.MetadataResourceName);

                    if (stream != null)
                    {
                        var serializer = new XmlSerializer(typeof(DmsDataMappingMetadata));

                        using (var reader = new XmlTextReader(stream))
                        {
                            // With no resolver set, the reader fetches no external resources that
                            // the document refers to.
                            reader.XmlResolver = null;
                            mappingMetadata = serializer.Deserialize(reader) as DmsDataMappingMetadata;
                            scope.RecordInformation("mappingMetadata = {0}", mappingMetadata != null ? "OK" : "<null>");
                        }

                        // Fills the lookups only after the whole document is read. A relation with
                        // an existing key replaces the earlier entry, so loading continues.
                        ConvertToDictionaryForRelatedInfos(mappingMetadata);
                        ConvertToDictionaryForMasterColumn(mappingMetadata);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a malformed document, is recorded rather than thrown.
                    // The method then returns whatever was read, which is null if deserialization
                    // itself failed.
                    DmsRecorder.RecordError(DataModelMappingModule.DeserializeMappingMetadata, ex);
                }
            }

            return mappingMetadata;
        }

        private static void ConvertToDictionaryForMasterColumn(DmsDataMappingMetadata mappingMetadata)
        {
            if (mappingMetadata == null)
            {
                throw new ArgumentNullException("mappingMetadata");
            }

            if (mappingMetadata.FieldMappings != null)
            {
                foreach (var mapping in mappingMetadata.FieldMappings)
                {
                    // Key order here is related table, related column, master table, the reverse
                    // of the related-infos key, so the master column can be found from the related
                    // side.
                    var key = MakeKeyForDestinationColumn(mapping.RelatedTable, mapping.RelatedColumn, mapping.MasterTable);
                    TargetMasterColumns[key] = mapping.MasterColumn;
                }
            }
        }

        private static void ConvertToDictionaryForRelatedInfos(DmsDataMappingMetadata mappingMetadata)
        {
            if (mappingMetadata == null)
            {
                throw new ArgumentNullException("mappingMetadata", "mappingMetadata is <null>!");
            }

            if (mappingMetadata.FieldMappings != null)
            {
                foreach (var fieldMapping in mappingMetadata.FieldMappings)
                {
                    // Example: a field with master table A, master column B, related table C,
                    // related column D and property P is stored here under A_B_C as (D, P). The
                    // master-column loop stores the same field under C_D_A as B.
                    string key = MakeKeyForDestinationColumn(fieldMapping.MasterTable, fieldMapping.MasterColumn, fieldMapping.RelatedTable);

                    TargetRelatedInfos[key] =
                        new Tuple<string, string>(fieldMapping.RelatedColumn, fieldMapping.RelatedPropertyName);
                }
            }
        }

        #endregion Static method

        #region Static methods

        private static void EnsureValidMetadata()
        {
            // Runs the same deserialization as the MappingMetadata property. Once loading has
            // run, later calls do nothing, so the lookups are filled at most once.
            if (_mappingMetadata == null)
            {
                _mappingMetadata = LazyInitializer.EnsureInitialized(
                    ref _mappingMetadata,
                        ref _mappingMetadataLoaded,
                        ref _mappingMetadataLock,
                        DeserializeMappingMetadata);
            }
        }

        #endregion Static methods
        #endregion Private area

        #region Internal properties

        /// <summary>
        /// In the XML, the list is a FieldMappings element under the MappingMetadata root, holding
        /// one Field element per relation.
        /// </summary>
        [XmlArray("FieldMappings")]
        [XmlArrayItem(typeof(FieldMapping), ElementName = "Field")]
        public List<FieldMapping> FieldMappings
        {
            get
            {
                // Never returns null: an empty list is created on first read, so the conversion
                // loops always have a list to enumerate.
                return _fieldMappings ?? (_fieldMappings = new List<FieldMapping>());
            }
            set
            {
                _fieldMappings = value;
            }
        }
        #endregion Internal properties
    }
}
