/*
 * Progress figures for a migration, serialized inside Migration; document counts are integers,
 * while remaining time and end time are preformatted strings.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class MigrationStatistic
    {
        public int CountOfDocumentsToMigrate { get; set; }

        public int CountOfMigratedDocuments { get; set; }

        public string EstimatedRemainingTime { get; set; }

        public string EstimatedEndTime { get; set; }

        public int CountOfErrorDocuments { get; set; }

        public int CountOfChangedDocuments { get; set; }
    }
}
