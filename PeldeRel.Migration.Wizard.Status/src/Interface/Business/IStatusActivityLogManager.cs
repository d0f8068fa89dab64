/*
 * Declares the service that returns the activity log for the status view.
 */
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusActivityLogManager
    {
        ActivityLog GetStatusActivityLogs();
    }
}
