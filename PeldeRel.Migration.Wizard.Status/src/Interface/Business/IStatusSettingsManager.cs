/*
 * Declares the service that StatusSettingsManager implements to provide the settings status.
 */
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusSettingsManager
    {
        Setting GetStatusSettings();
    }
}
