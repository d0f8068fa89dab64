/*
 * Loads the new system's custom fields from an XML config file in the mapper component's config
 * folder by deserializing it into DmsFieldList. The file is read anew on every call, so edits show
 * up on the next request. A missing file or an unexpected root type yields an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CustomFieldMapper.Data
{
    /// <summary>
    /// Represents a controller that provides functionality for accessing DMS fields.
    /// </summary>
    [Service(typeof(IDmsFieldController))]
    public class DmsFieldController : IDmsFieldController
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
        public DmsFieldController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Methods

        #region IDmsFieldController Members

        public IEnumerable<DmsField> GetCustomDmsFields()
        {
            return ReadCustomDmsFieldsFromConfigFile();
        }

        #endregion

        #region Private Helper Methods

        private IEnumerable<DmsField> ReadCustomDmsFieldsFromConfigFile()
        {
            var customDmsFieldsFilePath = GetCustomDmsFieldsConfigFilePath();
            // Without the file, no DMS targets are offered; this is not treated as an error.
            if (!File.Exists(customDmsFieldsFilePath))
            {
                return Enumerable.Empty<DmsField>();
            }

            DmsFieldList dmsFieldList;
            // The stream is opened read-only, and both stream and reader are disposed before the
            // result is used.
            using (var customDmsFieldsFileStream = new FileStream(customDmsFieldsFilePath, FileMode.Open, FileAccess.Read))
            using (var customDmsFieldsReader = new StreamReader(customDmsFieldsFileStream, Encoding.UTF8))
            {
                var xmlSerializer = new XmlSerializer(typeof(DmsFieldList));
                // The as cast gives null when the deserialized object is not a DmsFieldList;
                // malformed XML makes Deserialize throw.
                dmsFieldList = xmlSerializer.Deserialize(customDmsFieldsReader) as DmsFieldList;
            }

            // A null list and a null DmsFields collection both give an empty sequence.
            return dmsFieldList?.DmsFields ?? Enumerable.Empty<DmsField>();
        }

        private string GetCustomDmsFieldsConfigFilePath()
        {
            var customFieldMapperComponent = EnvironmentManager.GetComponent("K0000264");
            return Path.Combine(customFieldMapperComponent.ConfigPathLocal, "PeldeRel.Migration.CustomFieldMapper.CustomDmsFields.config");
        }

        #endregion

        #endregion
    }
}
