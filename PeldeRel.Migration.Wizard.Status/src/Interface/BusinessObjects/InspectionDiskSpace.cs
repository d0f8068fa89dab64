/*
 * An inspection result that adds three disk space figures, all carried as preformatted text rather
 * than numbers.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class InspectionDiskSpace : Inspection
    {
        public string TotalDiskSpace { get; set; }

        public string CurrentUsedDiskSpace { get; set; }

        public string FinishedUsedDiskSpace { get; set; }
    }
}
