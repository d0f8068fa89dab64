/*
 * Counts the documents of one MigrationErrorType in the same counters that DocumentErrorStatistics
 * keeps over all types. It serves as one entry of that class's Details list.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class DocumentErrorStatistic
    {
        public MigrationErrorType ErrorType { get; set; }

        public int All { get; set; }

        public int NoAction { get; set; }

        public int Excluded { get; set; }

        public int Migrate { get; set; }

        public int MigrateWithBlackmarker { get; set; }

        public int MigrateWithoutRetrieve { get; set; }

        public int MigrateOnlyCurrentRevision { get; set; }
    }
}
