namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    /// <summary>
    /// Contains properties to one RequiredPostMigrationWork.
    /// </summary>
    public class RequiredPostMigrationItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets some unique information in string format.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the caption of the required post migration task.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the description text of the required post migration task.
        /// </summary>
        public string DescriptionText { get; set; }

        /// <summary>
        /// Gets or sets the hint text of the required post migration task.
        /// </summary>
        public string HintText { get; set; }

        /// <summary>
        /// Gets or sets the instruction text of the required post migration task.
        /// </summary>
        public string InstructionText { get; set; }

        /// <summary>
        /// Gets or sets the button text of the required post migration task.
        /// </summary>
        public string ButtonText { get; set; }

        /// <summary>
        /// Gets or sets the Checkbox text of the required post migration task.
        /// </summary>
        public string CheckBoxText { get; set; }
        #endregion
    }
}
