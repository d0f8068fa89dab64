/*
 * Locates the index mapping file under the data path and turns its entries into typed
 * filing-structure ID mappings. The file location is derived lazily: DataPathManager is resolved
 * from the work item's services on first use and cached, and the path is built as data path, then
 * import, then MigrationSettings, then IndexMappings.xml. LoadMappingsFromFile reads any given XML
 * file as a list of IndexMapping entries and converts the ones it recognises into
 * DdmaMigrationMapping objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Migration.Ddma.Interfaces;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
  [Service(typeof(IIndexMappingsManager))]
  public class IndexMappingsManager : IIndexMappingsManager
  {
    #region Private Members

    private readonly WorkItem _workItem;
    private IDataPathManager _dataPathManager;
    private const string IndexMappingsFile = "IndexMappings.xml";
	
    /// <summary>
    /// Ruft den ImportPath ausgehend vom DataPath ab.
    /// </summary>
    private string ImportPath
    {
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
      get { return Path.Combine(DataPathManager.GetDataPath(false), "import"); }
    }
    
    /// <summary>
    /// Ruft den Pfad für die Settings ausgehend vom ImportPath ab.
    /// </summary>
    private string SettingsPath
    {
      get { return Path.Combine(this.ImportPath, "MigrationSettings"); }
    }

    private IDataPathManager DataPathManager
    {
      get
      {
        // Resolved once and cached in the field, so the service lookup happens only when a path is
        // first needed, not at construction.
        return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true));
        }
    }

    #endregion
    [InjectionConstructor]
    public IndexMappingsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    /// <summary>
    /// Dateiname der Datei welche sämtliche Mappings enthält.
    /// </summary>
    public string IndexMappingsFilename => Path.Combine(this.SettingsPath, IndexMappingsFile);

    /// <summary>
    /// Lädt die Indexmappings aus einer Xml Datei.
    /// </summary>
    /// <param name="mappingXmlPath">Pfad zur Mapping Datei.</param>
    /// <returns>Liste an gefundenen Mappings.</returns>
    public IList<DdmaMigrationMapping> LoadMappingsFromFile(string mappingXmlPath)
    {
      var listFolders = default(List<IndexMapping>);

      // The file must hold a serialized List<IndexMapping>; XmlSerializer throws if the root
      // element or structure does not match that type.
      var xmlserializer = new XmlSerializer(typeof(List<IndexMapping>));
      // The path comes from the caller and need not be IndexMappingsFilename; a byte order mark in
      // the file, if present, takes precedence over UTF-8.
      using (var reader = new StreamReader(mappingXmlPath, Encoding.UTF8))
      {
        listFolders = xmlserializer.Deserialize(reader) as List<IndexMapping>;
      }

      return ConvertIndexMappingsToDdmaMigrationMapping(listFolders);
    }

    private static IList<DdmaMigrationMapping> ConvertIndexMappingsToDdmaMigrationMapping(List<IndexMapping> indexMappings)
    {
      IList<DdmaMigrationMapping> ddmaMigrationMappings = new List<DdmaMigrationMapping>();

      // Entries keep their file order; an entry whose MetaDataKey matches none of the three cases
      // below is skipped without notice.
      foreach (var indexMapping in indexMappings)
      {
        // In der Profile.xml steht weiterhin MetaDataKey.
        // Im V23 waren MetaDataKeys fix mit dem MetaDB definiert.
        // Bestehende Migrations-Profile haben dieses statische Mapping hinterlegt.

        switch (indexMapping.MetaDataKey)
        {
          case "PeldeRel.FilingPlan.Domain.Id":
          {
            ddmaMigrationMappings.Add(CreateMapping(DdmaMigrationMappingType.Domain, indexMapping));
            break;
          }
          case "PeldeRel.FilingPlan.Folder.Id":
          {
            ddmaMigrationMappings.Add(CreateMapping(DdmaMigrationMappingType.Folder, indexMapping));
            break;
          }
          case "PeldeRel.FilingPlan.Register.Id":
          {
            ddmaMigrationMappings.Add(CreateMapping(DdmaMigrationMappingType.Register, indexMapping));
            break;
          }
        }
      }

      return ddmaMigrationMappings;
    }

    /// <summary>
    /// Both values are parsed as integers with the current culture, so a non-numeric or
    /// out-of-range value throws and aborts the whole load; for example, key
    /// PeldeRel.FilingPlan.Folder.Id with OldValue "17" and NewValue "42" becomes a Folder
    /// mapping from 17 to 42.
    /// </summary>
    private static DdmaMigrationMapping CreateMapping(DdmaMigrationMappingType mappingType, IndexMapping indexMapping)
    {
      var ddmaMigrationMapping = new DdmaMigrationMapping
                                   {
                                     Type = mappingType,
                                     OldValue = int.Parse(indexMapping.OldValue, CultureInfo.CurrentCulture),
                                     NewValue = int.Parse(indexMapping.NewValue, CultureInfo.CurrentCulture)
                                   };

      return ddmaMigrationMapping;
    }
  }
}
