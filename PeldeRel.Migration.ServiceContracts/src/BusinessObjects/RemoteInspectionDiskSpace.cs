// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Inspection result for one disk: its name, the current used space, the FinishedUsedDiskSpace
    /// figure and the total size, all stored as long values.
    /// </summary>
    public class RemoteInspectionDiskSpace : RemoteInspection
    {
        public string DiskName { get; set; }

        public long CurrentUsedDiskSpace { get; set; }

        public long FinishedUsedDiskSpace { get; set; }

        public long TotalDiskSpace { get; set; }
    }
}
