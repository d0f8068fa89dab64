/*
 * Holds an inspection's disk figures as long values: disk name, space used now, space used when
 * finished, and total size.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionDiskSpaceState : InspectionState
    {
        public string DiskName { get; set; }

        public long CurrentUsedDiskSpace { get; set; }

        public long FinishedUsedDiskSpace { get; set; }

        public long TotalDiskSpace { get; set; }
    }
}
