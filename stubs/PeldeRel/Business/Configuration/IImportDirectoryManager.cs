// Stand-in for the new DMS: the import directories of the configuration.
namespace PeldeRel.Business.Configuration
{
    public interface IImportDirectoryManager
    {
        /// <summary>True when the path leaves too little room for the files the import puts below it.</summary>
        bool IsPathTooLong(string path);

        /// <summary>Takes over the classic global import-folder settings (the migration's settings object).</summary>
        void MigrateImportDirectorySettings<T>(T settings);
    }
}
