namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Area class
    /// </summary>
    public class Area
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is standard area.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is standard area; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandardArea { get; set; }
    }
}
