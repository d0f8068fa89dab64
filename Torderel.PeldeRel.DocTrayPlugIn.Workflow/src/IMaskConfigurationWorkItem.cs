/*
 * Written from its callers, 002's settings extension and the mask configuration action context: the mask
 * configuration page saves, resets or restores the stored configurations and says whether a reset can run.
 * Implemented by the mask configuration work item (058's, joined here).
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public interface IMaskConfigurationWorkItem
    {
        void SaveFormConfiguration();

        bool CanResetFormConfiguration();

        void ResetFormConfiguration();

        void RestoreFormConfigurationForCurrentContext();
    }
}
