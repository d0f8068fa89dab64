namespace PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels
{
    /// <summary>
    /// UiInspectionItem for UiItem for disk space check
    /// </summary>
    public class UiInspectionDiskSpaceItem : UiInspectionItem
    {
        /// <summary>
        /// Gets or sets the Name and Label of the Disk
        /// </summary>
        public string DiskName { get; set; }

        /// <summary>
        /// Gets or sets the text of the current view
        /// </summary>
        public string CurrentTopText { get; set; }

        /// <summary>
        /// Gets or sets the progress of the current view
        /// </summary>
        public int CurrentProgress { get; set; }

        /// <summary>
        /// Gets or sets the text of the list panel
        /// </summary>
        public string CurrentBottomText { get; set; }

        /// <summary>
        /// Gets or sets the text of the finished view
        /// </summary>
        public string FinishedTopText { get; set; }

        /// <summary>
        /// Gets or sets the progress of the finished view
        /// </summary>
        public int FinishedProgress { get; set; }

        /// <summary>
        /// Gets or sets the text of the finished view
        /// </summary>
        public string FinishedBottomText { get; set; }
    }
}
