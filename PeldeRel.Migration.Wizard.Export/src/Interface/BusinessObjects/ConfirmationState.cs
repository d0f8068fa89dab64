namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// ConfirmationState class
    /// </summary>
    public class ConfirmationState
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked { get; set; }
    }
}
