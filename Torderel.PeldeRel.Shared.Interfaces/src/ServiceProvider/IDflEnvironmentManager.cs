/*
 * The service provider's access to the DFL (framework) environment: services by key, plug-in loading and the
 * security and component plug-in guards.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDflEnvironmentManager
    {
        object GetService(string key, out bool continueSearch);

        void LoadPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType);

        bool GuardSecurityPlugin();

        void GuardComponentPlugIn(string plugInName, string plugInLocation);
    }
}
