/*
 * Availability flags and the classic database path, collected as separate diagnostic values for
 * the expert information display.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
    public class ExpertInfos
    {
        public bool IsDmsClassicDbAvailable { get; set; }
        public string DmsClassicDbPath { get; set; }

        public bool IsMigrationDbAvailable { get; set; }
        public bool AreSchedulerSettingsAvailable { get; set; }
        public bool AreDocumentActionsAvailableInDmsDb { get; set; }
    }
}
