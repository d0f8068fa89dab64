namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// ExportResultReport class
    /// </summary>
    public class ExportResultReport
    {
        /// <summary>
        /// Gets or sets the missing document count.
        /// </summary>
        /// <value>
        /// The missing document count.
        /// </value>
        public int MissingDocumentCount { get; set; }
    }
}
