/*
 * One activity log entry; the status workflow copies only its Activity text into the migration
 * state.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class ActivityLog
    {
        public string Category { get; set; }

        public string DisplayName { get; set; }

        public string Activity { get; set; }       
    }
}
