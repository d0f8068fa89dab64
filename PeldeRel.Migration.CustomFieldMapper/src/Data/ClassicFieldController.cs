/*
 * Supplies the old archive's index fields in three forms. The full list comes from the Saperion
 * controller first; if that yields nothing, it is read from a DDC definition file whose folder is
 * found by probing several locations in turn. The default and whitelist lists are read from XML
 * files as bare names and intersected with the full list, so only fields that really exist are
 * returned, carrying their type and lookup flag. Services are resolved lazily from the work item
 * on first use. A missing file gives an empty list rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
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
    /// Represents a controller that provides functionality for accessing classic DMS fields.
    /// </summary>
    [Service(typeof(IClassicFieldController))]
    public class ClassicFieldController : IClassicFieldController
    {
        #region Fields

        /// <summary>
        /// Service container source for the lazily resolved environment manager and Saperion
        /// controller.
        /// </summary>
        private readonly WorkItem _workItem;

        private IEnvironmentManager _environmentManager;
        private ISaperionController _saperionController;

        #endregion

        #region Properties

        private IEnvironmentManager EnvironmentManager
        {
            // Resolved on first access and cached, so later calls reuse the same instance.
            get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
        }

        private ISaperionController SaperionController
        {
            get { return _saperionController ?? (_saperionController = _workItem.Services.Get<ISaperionController>(true)); }
        }

        #endregion

        #region Constructors

        [InjectionConstructor]
        public ClassicFieldController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Methods

        #region IClassicFieldController Members

        public IEnumerable<ClassicField> GetAllClassicFields()
        {
            // ToArray runs the Saperion query once, so Any and the returned sequence do not
            // enumerate it a second time.
            IEnumerable<ClassicField> classicFields = SaperionController.GetAllClassicFields().ToArray();
            // The Saperion controller turns its failures into an empty sequence, so both an
            // unreachable archive and an archive with no fields fall back to the DDC file.
            if (classicFields.Any())
            {
                return classicFields;
            }

            // May be null when no DDC folder is found; File.Exists(null) is false, so the reader
            // then returns an empty list.
            var allClassicFieldsFilePath = GetAllClassicFieldsConfigFilePath();
            classicFields = ReadClassicFieldsFromDdcConfigurationFile(allClassicFieldsFilePath);
            return classicFields;
        }

        public IEnumerable<ClassicField> GetDefaultClassicFields()
        {
            var defaultClassicFieldsFilePath = GetDefaultClassicFieldsConfigFilePath();
            return ReadClassicFieldsFromProstConfigurationFile(defaultClassicFieldsFilePath);
        }

        public IEnumerable<ClassicField> GetWhiteListClassicFields()
        {
            var whitelistClassicFieldsFilePath = GetWhiteListClassicFieldsConfigFilePath();
            return ReadClassicFieldsFromProstConfigurationFile(whitelistClassicFieldsFilePath);
        }

        #endregion

        #region Private Helper Methods

        private string GetAllClassicFieldsConfigFilePath()
        {
            var classicDdcPath = GetClassicDdcPath();
            // A null folder is passed on as a null path instead of being combined.
            return classicDdcPath == null ? null : Path.Combine(classicDdcPath, "I_ARCHIV.ddc");
        }

        /// <summary>
        /// Probes in a fixed order and returns the first hit: the data-root environment variable,
        /// the installed data component, the SYSFILECACHE folder, and the database folder named in
        /// Sys1.ini. Returns null when none exists.
        /// </summary>
        private string GetClassicDdcPath()
        {
            // Try to find the data component's root folder.
            var dataRootPath = Environment.GetEnvironmentVariable("peldereldata");
            // Directory.Exists(null) is false, so an unset variable falls through to the next
            // probe.
            if (Directory.Exists(dataRootPath))
            {
                return Path.Combine(dataRootPath, "DEFS");
            }

            var dmsDataComponent = EnvironmentManager.GetComponent("K0000128");
            if (dmsDataComponent.IsSuccessfullyInstalled())
            {
                return Path.Combine(dmsDataComponent.ActiveDataPathData, "DEFS");
            }

            // ApplicationData is the roaming profile folder.
            var appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEREL");
            var sysFileCachePath = Path.Combine(appDataPath, "SYSFILECACHE");
            if (Directory.Exists(sysFileCachePath))
            {
                // Unlike the other probes, the cache folder itself is returned, without a DEFS
                // subfolder.
                return sysFileCachePath;
            }

            var sysIniPath = Path.Combine(appDataPath, "INIS", "Sys1.ini");
            if (File.Exists(sysIniPath))
            {
                // Read returns null for an empty value, and GetDirectoryName(null) is null, so the
                // check below fails. A Database value of X:\Data\Archive.db gives X:\Data\DEFS.
                var databasePath = Path.GetDirectoryName(IniFileController.Read(sysIniPath, "TORDEREL Database", "Database", string.Empty));
                if (Directory.Exists(databasePath))
                {
                    return Path.Combine(databasePath, "DEFS");
                }
            }

            return null;
        }

        private string GetDefaultClassicFieldsConfigFilePath()
        {
            var dmsProShellComponent = EnvironmentManager.GetComponent("K0005198");
            // The component is not checked for a successful install here, unlike the DDC lookup.
            return Path.Combine(dmsProShellComponent.ProgPathLocal, "ProstConfiguration.xml");
        }

        private string GetWhiteListClassicFieldsConfigFilePath()
        {
            var customFieldMapperComponent = EnvironmentManager.GetComponent("K0000264");
            return Path.Combine(customFieldMapperComponent.ConfigPathLocal, "PeldeRel.Migration.CustomFieldMapper.DefaultClassicFieldsWhiteList.config");
        }

        private IEnumerable<ClassicField> ReadClassicFieldsFromProstConfigurationFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return Enumerable.Empty<ClassicField>();
            }

            var xmlDocument = new XmlDocument();
            xmlDocument.Load(filePath);

            // Selects field elements under any configSection whose name attribute is ArchivFields,
            // wherever it sits in the document.
            var nodes = xmlDocument.SelectNodes("//configSection[@name='ArchivFields']/field");
            if (nodes == null)
            {
                return Enumerable.Empty<ClassicField>();
            }

            // Only the name is filled from the XML; type and lookup flag come from the full list
            // in the next step.
            var fieldNames = nodes.OfType<XmlNode>().Select(node => new ClassicField { Name = node.InnerText });
            // Intersect yields full-list objects that equal some name-only entry, in full-list
            // order and without duplicates, so matching depends on how ClassicField compares. Each
            // call queries the full list again.
            return GetAllClassicFields().Intersect(fieldNames);
        }

        private IEnumerable<ClassicField> ReadClassicFieldsFromDdcConfigurationFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return Enumerable.Empty<ClassicField>();
            }

            // A missing Count key falls back to "0"; a non-numeric value makes int.Parse throw.
            var fieldCount = int.Parse(IniFileController.Read(filePath, "IndexFields", "Count", "0"), CultureInfo.InvariantCulture);
            if (fieldCount <= 0)
            {
                return Enumerable.Empty<ClassicField>();
            }

            var classicFields = new List<ClassicField>();
            // Keys are one-based, Field1 through FieldN.
            for (var i = 1; i <= fieldCount; i++)
            {
                // The value is comma-separated, with the name at position 0 and the Saperion type
                // at position 2. For example, "Kunde,A,12" gives Name Kunde and SaperionType 12.
                var properties = IniFileController.Read(filePath, "IndexFields", $"Field{i}", string.Empty).Split(',');
                // Any non-empty FieldN.Join entry marks the field as a lookup field.
                var hasLookupTable = !string.IsNullOrEmpty(IniFileController.Read(filePath, "IndexFields", $"Field{i}.Join", string.Empty));

                var classicField = new ClassicField { Name = properties[0], SaperionType = int.Parse(properties[2], CultureInfo.InvariantCulture), IsLookupField = hasLookupTable };
                classicFields.Add(classicField);
            }

            return classicFields;
        }

        #endregion

        #endregion
    }
}
