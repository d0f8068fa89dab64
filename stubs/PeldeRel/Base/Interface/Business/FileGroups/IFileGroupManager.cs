// Stand-in for the new DMS: the file groups of the file databases.
namespace PeldeRel.Base.Interface.Business.FileGroups
{
    public interface IFileGroupManager
    {
        /// <summary>Checks the file group's size where the migration set it up.</summary>
        void CheckFilegroupSizeIfInitializedForMigration();
    }
}
