/*
 * Saves the user's field pairs to IndFieldsMapping.xml in the data folder of the mapper component,
 * and reports whether that file already exists. Each mapping becomes a dictionary entry keyed by
 * the classic field name, whose value holds the DMS field name and the title. The dictionary is
 * wrapped in FieldMappingList and written with XmlSerializer as UTF-8, replacing any earlier file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using PeldeRel.Migration.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CustomFieldMapper.Data
{
    /// <summary>
    /// Represents a controller that provides functionality for accessing existing field mappings.
    /// </summary>
    [Service(typeof(IMappingController))]
    public class MappingController : IMappingController
    {
        #region Fields

        private readonly WorkItem _workItem;

        private IEnvironmentManager _environmentManager;

        #endregion

        #region Properties

        private IEnvironmentManager EnvironmentManager
        {
            get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
        }

        #endregion

        #region Constructors

        [InjectionConstructor]
        public MappingController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Methods

        #region IMappingController Members

        /// <summary>
        /// Checks existence only; the file's content is not read or validated.
        /// </summary>
        public bool AreFieldMappingsAlreadySaved()
        {
            return File.Exists(GetSaveTargetFilePath());
        }

        public void SaveFieldMappings(IEnumerable<FieldMapping> mappedFields)
        {
            SaveMappingToFile(GetSaveTargetFilePath(), mappedFields);
        }

        #endregion

        #region Private Helper Methods

        private string GetSaveTargetFilePath()
        {
            var customFieldMapperComponent = EnvironmentManager.GetComponent("K0000264");
            // The save and the existence check share this path, so they always refer to the same
            // file.
            return Path.Combine(customFieldMapperComponent.ActiveDataPathData, "IndFieldsMapping.xml");
        }

        private static void SaveMappingToFile(string filePath, IEnumerable<FieldMapping> mappedFields)
        {
            // Conversion runs before the file is opened, so a conversion failure leaves an
            // existing file untouched.
            var mappingDict = ConvertToInterfaceData(mappedFields);
            SaveConvertedMappingToFile(mappingDict, filePath);
        }

        private static IDictionary<string, FieldMappingEntry> ConvertToInterfaceData(IEnumerable<FieldMapping> mappedFields)
        {
            Guard.ArgumentNotNull(mappedFields, nameof(mappedFields));

            // ToDictionary throws ArgumentException on a repeated key, so two mappings for the
            // same classic field name fail the save.
            return mappedFields.Select(fieldMapping => new KeyValuePair<string, FieldMappingEntry>(fieldMapping.ClassicField.Name, new FieldMappingEntry(fieldMapping.DmsField.Name, fieldMapping.Title)))
                               .ToDictionary(keySelector => keySelector.Key, elementSelector => elementSelector.Value);
        }

        private static void SaveConvertedMappingToFile(IDictionary<string, FieldMappingEntry> mappingDict, string filePath)
        {
            Guard.ArgumentNotNull(mappingDict, nameof(mappingDict));
            Guard.ArgumentNotNullOrWhiteSpace(filePath, nameof(filePath));

            // The serializer targets the generic wrapper type, because the dictionary itself is
            // not passed to XmlSerializer.
            var serializer = new XmlSerializer(typeof(FieldMappingList<string, FieldMappingEntry>));
            // append false truncates an existing file; a failure during Serialize can leave it
            // partly written.
            using (var streamWriter = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                var mappingList = new FieldMappingList<string, FieldMappingEntry>(mappingDict);
                serializer.Serialize(streamWriter, mappingList);
            }
        }

        #endregion

        #endregion
    }
}
