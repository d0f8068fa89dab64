namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// DocumentErrorStatistic class
    /// </summary>
    public class DocumentErrorStatistic
    {
        /// <summary>
        /// Gets or sets the type of the error.
        /// </summary>
        /// <value>
        /// The type of the error.
        /// </value>
        public MigrationErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets all.
        /// </summary>
        /// <value>
        /// All.
        /// </value>
        public int All { get; set; }

        /// <summary>
        /// Gets or sets the no action.
        /// </summary>
        /// <value>
        /// The no action.
        /// </value>
        public int NoAction { get; set; }

        /// <summary>
        /// Gets or sets the excluded.
        /// </summary>
        /// <value>
        /// The excluded.
        /// </value>
        public int Excluded { get; set; }

        /// <summary>
        /// Gets or sets the migrate.
        /// </summary>
        /// <value>
        /// The migrate.
        /// </value>
        public int Migrate { get; set; }

        /// <summary>
        /// Gets or sets the migrate with blackmarker.
        /// </summary>
        /// <value>
        /// The migrate with blackmarker.
        /// </value>
        public int MigrateWithBlackmarker { get; set; }

        /// <summary>
        /// Gets or sets the migrate without retrieve.
        /// </summary>
        /// <value>
        /// The migrate without retrieve.
        /// </value>
        public int MigrateWithoutRetrieve { get; set; }

        /// <summary>
        /// Gets or sets the migrate only current revision.
        /// </summary>
        /// <value>
        /// The migrate only current revision.
        /// </value>
        public int MigrateOnlyCurrentRevision { get; set; }
    }
}
