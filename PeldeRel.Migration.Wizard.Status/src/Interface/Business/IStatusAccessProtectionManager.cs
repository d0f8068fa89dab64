/*
 * Declares the service that returns access protection statistics for the status view.
 */
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusAccessProtectionManager
    {
        AccessProtection GetAccessProtectionStatistics();
    }
}
