/*
 * Document counts from the scheduler settings; the report adds the two classic counts into one
 * total.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
    public class SchedulerStatistics
    {
        public int CurrentDocumentCountDms { get; set; }
        public int DocumentCountClassicArchiv { get; set; }
        public int BelegCountClassicArchiv { get; set; }
    }
}
