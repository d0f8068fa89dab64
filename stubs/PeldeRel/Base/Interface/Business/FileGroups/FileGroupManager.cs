// Stand-in for the new DMS: the file groups of the file databases. The stand-in's file databases have no file groups
// the migration set up, so the check finds nothing to grow; it is recorded only.
namespace PeldeRel.Base.Interface.Business.FileGroups
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IFileGroupManager))]
    public class FileGroupManager : IFileGroupManager
    {
        public void CheckFilegroupSizeIfInitializedForMigration()
        {
            Tracer.Information("PeldeRel.Business", (object)"CheckFilegroupSizeIfInitializedForMigration: no file group set up for the migration");
        }
    }
}
