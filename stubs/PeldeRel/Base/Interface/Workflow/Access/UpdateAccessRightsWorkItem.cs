// Stand-in for the new DMS's access-rights sync with the user administration (BRV), which this machine lacks: each sync
// of a data path is recorded as a line "<time>\t<data path>" in "AccessRightsSync.log" in that data path.
namespace PeldeRel.Base.Interface.Workflow.Access
{
    using System;
    using System.IO;
    using PeldeRel.Business;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(IUpdateAccessRightsWorkItem))]
    public class UpdateAccessRightsWorkItem : WorkItem, IUpdateAccessRightsWorkItem
    {
        public const string LogFile = "AccessRightsSync.log";

        public void RunUpdateAccessRights()
        {
            var dataPath = this.Services.Get<ISystemManager>(true).ActiveDataPath;
            File.AppendAllText(Path.Combine(dataPath, LogFile), $"{DateTime.Now:s}\t{dataPath}{Environment.NewLine}");
        }
    }
}
