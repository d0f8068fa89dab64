// Stand-in for the new DMS: the global import folder settings its configuration reads.
namespace PeldeRel.Business.Configuration
{
    public interface IGlobalImportFolderSettings
    {
        string ImportPath { get; set; }

        bool DeleteImportDirectorySettings { get; set; }
    }
}
