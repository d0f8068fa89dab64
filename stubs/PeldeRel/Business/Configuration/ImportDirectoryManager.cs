// Stand-in for the new DMS: the import directories of the configuration. The import puts each document in a folder
// named by its guid (36 characters) below the import path, as an 8.3 file name; the whole must stay within the
// Windows path limit of 259 characters. Migrated global import-folder settings are kept as
// GlobalImportFolderSettings.xml in the active data path.
namespace PeldeRel.Business.Configuration
{
    using System.IO;
    using System.Xml.Serialization;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IImportDirectoryManager))]
    public class ImportDirectoryManager : IImportDirectoryManager
    {
        private readonly ISystemManager systemManager;

        public ImportDirectoryManager([ServiceDependency] ISystemManager systemManager)
        {
            this.systemManager = systemManager;
        }

        public bool IsPathTooLong(string path) => (path ?? string.Empty).TrimEnd('\\', '/').Length + 1 + 36 + 1 + 12 > 259;

        public void MigrateImportDirectorySettings<T>(T settings)
        {
            using (var stream = new FileStream(Path.Combine(this.systemManager.ActiveDataPath, "GlobalImportFolderSettings.xml"), FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, settings);
            }
        }
    }
}
