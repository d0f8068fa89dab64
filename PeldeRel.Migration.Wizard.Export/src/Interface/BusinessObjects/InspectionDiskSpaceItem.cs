// The export wizard's own copy of 028's InspectionDiskSpaceItem (each wizard builds with its own business objects).
/*
 * Adds disk space texts to an inspection item: a disk name label, current and finished texts, and
 * patterns for sufficient and insufficient space.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionDiskSpaceItem : InspectionItem
    {
        public string LabelDiskName { get; set; }

        public string CurrentText { get; set; }
        public string FinishedText { get; set; }

        public string PatternSufficientSpace { get; set; }
        public string PatternInsufficientSpace { get; set; }
    }
}
