/*
 * The mappings of one migration between classic keys and the DMS records made from them: the domain of each classic
 * source area, the business objects (persons, seminars, events and their types and boards), the document states,
 * the users and the knigge rules. The imports fill them as they go, so later entries and later runs resolve to the
 * same records; between runs each mapping is kept as <type>.xml in the migration's settings folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PeldeRel.Base.Interface;
using PeldeRel.Business.Indexing;
using PeldeRel.Component;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Every mapping is static, so all callers in the process share them. Only SetDomainMapping
    /// locks, on DomainMapping itself; the other members use the dictionaries without a lock.
    /// </summary>
    public static class XmlImport
    {
        /// <summary>One stored mapping entry.</summary>
        public class MappingEntry
        {
            [XmlAttribute("key")]
            public string Key { get; set; }

            [XmlAttribute("value")]
            public string Value { get; set; }

            [XmlAttribute("name")]
            public string Name { get; set; }
        }

        /// <summary>The classic source area id to the DMS domain it is imported into.</summary>
        public static IDictionary<int, EnumDomains> DomainMapping { get; } = new Dictionary<int, EnumDomains>();

        /// <summary>
        /// This mapping and the next two hold strings unchanged. They are stored as the
        /// ImportDokTypSearchDomain, OrgScopes and AppSignatures mappings.
        /// </summary>
        public static IDictionary<string, string> ImportDokTypSearchDomainMapping { get; } = new Dictionary<string, string>();

        public static IDictionary<string, string> OrgScopesMapping { get; } = new Dictionary<string, string>();

        public static IDictionary<string, string> AppSignaturesMapping { get; } = new Dictionary<string, string>();

        /// <summary>The classic user name (upper case) to the user imported for it.</summary>
        public static IDictionary<string, XmlBenutzer> UserMapping { get; } = new Dictionary<string, XmlBenutzer>();

        /// <summary>The classic knigge rule's row id to the DMS knigge id.</summary>
        public static IDictionary<string, int> KniggeMappingSysRowId { get; } = new Dictionary<string, int>();

        /// <summary>
        /// This mapping and the six Bo mappings below hold one Guid per classic key. Read writes
        /// the Guid in its default form, and Write reads it back with Guid.Parse.
        /// </summary>
        public static IDictionary<string, Guid> BoPersonMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoPersonTypeMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoSeminarMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoSeminarTypeMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoTopicMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoTopicTypeMapping { get; } = new Dictionary<string, Guid>();

        public static IDictionary<string, Guid> BoTopicBoardMapping { get; } = new Dictionary<string, Guid>();

        /// <summary>The document state's name (upper case) to its DMS id.</summary>
        public static IDictionary<string, int> BoDocumentStateMapping { get; } = new Dictionary<string, int>();

        /// <summary>The mappings the index and master-data imports fill (stored after ImportIndex).</summary>
        private static readonly MigrationMappingType[] IndexMappings =
        {
            MigrationMappingType.Users, MigrationMappingType.KniggeSysRowId, MigrationMappingType.BoPersons,
            MigrationMappingType.BoPersonTypes, MigrationMappingType.BoSeminars, MigrationMappingType.BoSeminarTypes,
            MigrationMappingType.BoTopics, MigrationMappingType.BoTopicTypes, MigrationMappingType.BoTopicBoards,
            MigrationMappingType.BoDocumentStates,
        };

        /// <summary>
        /// Maps a classic source area to a DMS domain; true when this changed the mapping.
        /// </summary>
        public static bool SetDomainMapping(int source, EnumDomains destination)
        {
            // The lock makes the check and the set one step for concurrent callers. Mapping area 3
            // to the same domain twice returns true, then false.
            lock (DomainMapping)
            {
                if (DomainMapping.TryGetValue(source, out var current) && current == destination)
                {
                    return false;
                }

                DomainMapping[source] = destination;
                return true;
            }
        }

        /// <summary>
        /// Shows the domains the classic areas were mapped to in the DMS's filing plan.
        /// </summary>
        public static void SetMigrationDomainsVisible(IServiceManager serviceManager)
        {
            var filingPlanManager = serviceManager.Get<IFilingPlanManager>(true);
            // Distinct makes a domain reached from several areas visible only once. With no
            // mappings, nothing is changed.
            foreach (var domain in DomainMapping.Values.Distinct())
            {
                filingPlanManager.SetDomainVisible(domain, true);
            }
        }

        public static void StoreMapping(MigrationMappingType type, string folder)
        {
            // Creates the whole folder path if it is missing and does nothing if it already
            // exists.
            Directory.CreateDirectory(folder);
            // The root element is named after the type, e.g. <Users>. RestoreStoredMapping builds
            // the same root, and a file with another root fails to deserialize.
            var serializer = new XmlSerializer(typeof(List<MappingEntry>), new XmlRootAttribute(type.ToString()));
            // FileMode.Create overwrites an existing file. An empty mapping still writes a file
            // with an empty root element.
            using (var stream = new FileStream(MappingFile(type, folder), FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, Read(type));
            }
        }

        /// <summary>Reads a stored mapping back; a mapping never stored is left as it is.</summary>
        public static void RestoreStoredMapping(MigrationMappingType type, string folder)
        {
            var file = MappingFile(type, folder);
            if (!File.Exists(file))
            {
                return;
            }

            var serializer = new XmlSerializer(typeof(List<MappingEntry>), new XmlRootAttribute(type.ToString()));
            List<MappingEntry> entries;
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                entries = (List<MappingEntry>)serializer.Deserialize(stream);
            }

            // Write clears the mapping first, so entries in memory that the file lacks are
            // dropped.
            Write(type, entries);
        }

        public static void StoreAllMappings(string folder)
        {
            // Read ends in GuidMapping, which throws for a type that no switch handles. A new
            // MigrationMappingType value therefore needs a case before this method or
            // ClearAllStoredMappings can run, and the types before it in enum order are already
            // written when it throws.
            foreach (MigrationMappingType type in Enum.GetValues(typeof(MigrationMappingType)))
            {
                StoreMapping(type, folder);
            }
        }

        public static void RestoreAllStoredMappings(string folder)
        {
            // Each type is restored on its own, and a type without a file keeps its in-memory
            // entries.
            foreach (MigrationMappingType type in Enum.GetValues(typeof(MigrationMappingType)))
            {
                RestoreStoredMapping(type, folder);
            }
        }

        /// <summary>Deletes the stored mappings and empties the ones in memory.</summary>
        public static void ClearAllStoredMappings(string folder)
        {
            foreach (MigrationMappingType type in Enum.GetValues(typeof(MigrationMappingType)))
            {
                var file = MappingFile(type, folder);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                // This runs for every type, even one without a file, so memory is emptied either
                // way.
                Write(type, new List<MappingEntry>());
            }
        }

        public static void StoreIndexMappings(string folder)
        {
            // Writes only the ten types in IndexMappings. Domains and the three string mappings
            // keep whatever their files already hold.
            foreach (var type in IndexMappings)
            {
                StoreMapping(type, folder);
            }
        }

        /// <summary>
        /// For example, Users in folder gives folder\Users.xml. Renaming an enum member changes the
        /// file name, and the old file is no longer read.
        /// </summary>
        private static string MappingFile(MigrationMappingType type, string folder) => Path.Combine(folder, type + ".xml");

        /// <summary>
        /// Copies the mapping into a new list. Numbers are written with the invariant culture, so
        /// the file reads back the same under any locale.
        /// </summary>
        private static List<MappingEntry> Read(MigrationMappingType type)
        {
            switch (type)
            {
                case MigrationMappingType.Domains:
                    // The domain is written by its enum name and read back with Enum.Parse.
                    // Renaming an EnumDomains member makes its stored entries fail to restore.
                    return DomainMapping.Select(e => new MappingEntry { Key = e.Key.ToString(CultureInfo.InvariantCulture), Value = e.Value.ToString() }).ToList();
                case MigrationMappingType.Users:
                    // The key is the user name as held in memory. Value carries the user id and
                    // Name the user's name; these are the only two fields kept.
                    return UserMapping.Select(e => new MappingEntry { Key = e.Key, Value = e.Value.Benutzerid.ToString(CultureInfo.InvariantCulture), Name = e.Value.Name }).ToList();
                case MigrationMappingType.KniggeSysRowId:
                    return KniggeMappingSysRowId.Select(e => new MappingEntry { Key = e.Key, Value = e.Value.ToString(CultureInfo.InvariantCulture) }).ToList();
                case MigrationMappingType.BoDocumentStates:
                    return BoDocumentStateMapping.Select(e => new MappingEntry { Key = e.Key, Value = e.Value.ToString(CultureInfo.InvariantCulture) }).ToList();
                default:
                    // Types that are not string mappings fall through to GuidMapping.
                    var strings = StringMapping(type);
                    if (strings != null)
                    {
                        return strings.Select(e => new MappingEntry { Key = e.Key, Value = e.Value }).ToList();
                    }

                    return GuidMapping(type).Select(e => new MappingEntry { Key = e.Key, Value = e.Value.ToString() }).ToList();
            }
        }

        /// <summary>
        /// Each case empties its mapping before refilling it. A duplicate key keeps the last entry,
        /// and a value that does not parse throws, leaving only the entries before it.
        /// </summary>
        private static void Write(MigrationMappingType type, List<MappingEntry> entries)
        {
            switch (type)
            {
                case MigrationMappingType.Domains:
                    DomainMapping.Clear();
                    entries.ForEach(e => DomainMapping[int.Parse(e.Key, CultureInfo.InvariantCulture)] = (EnumDomains)Enum.Parse(typeof(EnumDomains), e.Value));
                    break;
                case MigrationMappingType.Users:
                    UserMapping.Clear();
                    entries.ForEach(e => UserMapping[e.Key] = new XmlBenutzer { Name = e.Name, Benutzerid = int.Parse(e.Value, CultureInfo.InvariantCulture) });
                    break;
                case MigrationMappingType.KniggeSysRowId:
                    KniggeMappingSysRowId.Clear();
                    entries.ForEach(e => KniggeMappingSysRowId[e.Key] = int.Parse(e.Value, CultureInfo.InvariantCulture));
                    break;
                case MigrationMappingType.BoDocumentStates:
                    BoDocumentStateMapping.Clear();
                    entries.ForEach(e => BoDocumentStateMapping[e.Key] = int.Parse(e.Value, CultureInfo.InvariantCulture));
                    break;
                default:
                    var strings = StringMapping(type);
                    if (strings != null)
                    {
                        strings.Clear();
                        entries.ForEach(e => strings[e.Key] = e.Value);
                        break;
                    }

                    var guids = GuidMapping(type);
                    guids.Clear();
                    entries.ForEach(e => guids[e.Key] = Guid.Parse(e.Value));
                    break;
            }
        }

        /// <summary>
        /// Null tells Read and Write to try the Guid mappings instead.
        /// </summary>
        private static IDictionary<string, string> StringMapping(MigrationMappingType type)
        {
            switch (type)
            {
                case MigrationMappingType.ImportDokTypSearchDomain: return ImportDokTypSearchDomainMapping;
                case MigrationMappingType.OrgScopes: return OrgScopesMapping;
                case MigrationMappingType.AppSignatures: return AppSignaturesMapping;
                default: return null;
            }
        }

        /// <summary>
        /// Throws for any type that no other case handles.
        /// </summary>
        private static IDictionary<string, Guid> GuidMapping(MigrationMappingType type)
        {
            switch (type)
            {
                case MigrationMappingType.BoPersons: return BoPersonMapping;
                case MigrationMappingType.BoPersonTypes: return BoPersonTypeMapping;
                case MigrationMappingType.BoSeminars: return BoSeminarMapping;
                case MigrationMappingType.BoSeminarTypes: return BoSeminarTypeMapping;
                case MigrationMappingType.BoTopics: return BoTopicMapping;
                case MigrationMappingType.BoTopicTypes: return BoTopicTypeMapping;
                case MigrationMappingType.BoTopicBoards: return BoTopicBoardMapping;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
