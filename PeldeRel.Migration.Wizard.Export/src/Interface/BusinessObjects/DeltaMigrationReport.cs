namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// DeltaMigrationReport class
    /// </summary>
    public class DeltaMigrationReport
    {
        /// <summary>
        /// Gets or sets the document count.
        /// </summary>
        /// <value>
        /// The document count.
        /// </value>
        public int DocumentCount { get; set; }

        /// <summary>
        /// Gets or sets the estimated migration time.
        /// </summary>
        /// <value>
        /// The estimated migration time.
        /// </value>
        public TimeSpan EstimatedMigrationTime { get; set; }
    }
}
