// The export wizard's own copy of 028's InspectionDiskSpaceState (each wizard builds with its own business objects).
/*
 * Holds an inspection's disk figures as long values: disk name, space used now, space used when
 * finished, and total size.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionDiskSpaceState : InspectionState
    {
        public string DiskName { get; set; }

        public long CurrentUsedDiskSpace { get; set; }

        public long FinishedUsedDiskSpace { get; set; }

        public long TotalDiskSpace { get; set; }
    }
}
