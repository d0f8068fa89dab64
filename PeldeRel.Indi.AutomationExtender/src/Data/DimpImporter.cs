/*
 * Imports an INDI file in field form: "<document name>.dimp" beside the document holds one
 * "FIELD=value" line per field. Each field the mapping configuration names becomes an analyser
 * item with that key and the value as its alternative; other fields are skipped.
 */
namespace PeldeRel.Indi.AutomationExtender.Data
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using PeldeRel.Indi.Interface.Business;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
    using Torderel.Framework.Collections;
    using Torderel.Framework.WorkItemModel;

    public class DimpImporter : IImporter
    {
        public const string Extension = ".dimp";

        private readonly IMappingManager mappingManager;

        public DimpImporter(IMappingManager mappingManager, ITypeCatalog typeCatalog, WorkItem workItem)
        {
            this.mappingManager = mappingManager;
        }

        public bool Import(string path, string fileName, bool deleteIndiFile, AnalyserData analyserData)
        {
            string indiFile = Path.Combine(path ?? string.Empty, fileName + Extension);
            if (!File.Exists(indiFile))
            {
                return false;
            }

            // A missing configuration or a missing mapping list gives an empty list, so the lines
            // are still read but no item is added.
            var mappings = this.mappingManager.ReadMappingConfiguration()?.Mappings ?? new List<Interface.BusinessObjects.FieldMapping>();
            foreach (string line in File.ReadAllLines(indiFile))
            {
                int separator = line.IndexOf('=');
                // IndexOf gives -1 for a line without '=' and 0 for a line starting with '=', such
                // as "=x", so both are skipped.
                if (separator < 1)
                {
                    continue;
                }

                // Only the first '=' splits the line, so "AMOUNT=1=2" gives field "AMOUNT" and
                // value "1=2".
                string field = line.Substring(0, separator).Trim();
                string value = line.Substring(separator + 1).Trim();
                // Field names match case-insensitively, and each matching mapping adds its own
                // item, so repeated lines or mappings give repeated items.
                foreach (var mapping in mappings.Where(m => string.Equals(m.Field, field, StringComparison.OrdinalIgnoreCase)))
                {
                    analyserData.Item.Add(new AnalyserDataItem
                    {
                        Key = mapping.Key,
                        Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = value } }
                    });
                }
            }

            if (deleteIndiFile)
            {
                // The items are already added when a read-only file makes this throw
                // ReadOnlyException.
                XmlImporter.Delete(indiFile);
            }

            // True means the file existed, even if no line produced an item.
            return true;
        }
    }
}
