// Stand-in for the new DMS: the import directories of the configuration. The import puts each document in a folder
// named by its guid (36 characters) below the import path, as an 8.3 file name; the whole must stay within the
// Windows path limit of 259 characters.
namespace PeldeRel.Business.Configuration
{
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IImportDirectoryManager))]
    public class ImportDirectoryManager : IImportDirectoryManager
    {
        public bool IsPathTooLong(string path) => (path ?? string.Empty).TrimEnd('\\', '/').Length + 1 + 36 + 1 + 12 > 259;
    }
}
