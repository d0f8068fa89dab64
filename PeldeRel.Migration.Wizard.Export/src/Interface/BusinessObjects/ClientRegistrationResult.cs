namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// ClientRegistrationResult class
    /// </summary>
    public class ClientRegistrationResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the registration was successful.
        /// </summary>
        /// <value>
        ///   <c>true</c> if successful; otherwise, <c>false</c>.
        /// </value>
        public bool Successful { get; set; }

        /// <summary>
        /// Gets or sets the system.
        /// </summary>
        /// <value>
        /// The system.
        /// </value>
        public string System { get; set; }

        /// <summary>
        /// Gets or sets the name of the torderel user.
        /// </summary>
        /// <value>
        /// The name of the torderel user.
        /// </value>
        public string TorderelUserName { get; set; }
    }
}
