/*
 * Loads the optional individual field mapping file and collects its distinct keys. PropertyReader
 * adds these keys to the default I_ARCHIV field list. ReadIndividualFieldsMapping must run before
 * any export, because IndividualFields stays null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Migration.Interface.Data;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class IndividualFieldReader
    {
        private static List<string> _individualFields;

        public static List<string> IndividualFields => _individualFields;

        public static FieldMappingList<string, FieldMappingEntry> IndividualFieldMappings { get; set; }

        public static void ReadIndividualFieldsMapping()
        {
            // The list is created before the early return, so IndividualFields is never null once
            // this method has run.
            _individualFields = new List<string>();
            // Takes the parent of ImportPath, so the MigrationSettings folder sits beside the
            // import folder. The result is null for a root path.
            string importPath = Path.GetDirectoryName(GlobalProperties.ImportPath);
            if (importPath == null)
            {
                return;
            }

            IndividualFieldMappings = ReadStoredMapping(Path.Combine(importPath, "MigrationSettings", "IndFieldsMapping.xml"));
            if (IndividualFieldMappings != null)
            {
                foreach (FieldMapping<string, FieldMappingEntry> individualField in IndividualFieldMappings.XmlKeyValueListEntry)
                {
                    // The key check keeps the list free of duplicates when the mapping repeats a
                    // key.
                    if (!IndividualFields.Contains(individualField.Key))
                    {
                        IndividualFields.Add(individualField.Key);
                    }
                }
            }
        }

        internal static FieldMappingList<string, FieldMappingEntry> ReadStoredMapping(string fileName)
        {
            // A missing file gives an empty mapping, not null, so callers get zero fields.
            if (!File.Exists(fileName))
            {
                return new FieldMappingList<string, FieldMappingEntry>(new Dictionary<string, FieldMappingEntry>());
            }

            FieldMappingList<string, FieldMappingEntry> value;
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                // The file is decoded with code page 1252. If the content is not a mapping list,
                // the "as" cast yields null.
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(FieldMappingList<string, FieldMappingEntry>));
                    value = serializer.Deserialize(sr) as FieldMappingList<string, FieldMappingEntry>;
                }
            }

            return value;
        }
    }
}
