// The export wizard's own copy of 028's DocumentStatistics (each wizard builds with its own business objects).
/*
 * Tracks migration progress in documents: how many are to be migrated, how many are done, the
 * count at the start of the current run, the last block number range, and the counts with changed
 * index data or errors.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class DocumentStatistics
    {
        public int DocumentsToMigrate { get; set; }

        public int DocumentsMigrated { get; set; }

        public int DocumentStartCountCurrentRun { get; set; }

        public int LastBlockNumberStart { get; set; }

        public int LastBlockNumberEnd { get; set; }

        public int DocumentsIndexDataChanged { get; set; }

        public int DocumentsError { get; set; }
    }
}
