/*
 * Written from its implementer, 002's GlobalSettingsWorkItem: the global settings page saves the
 * settings its latest activation shows.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public interface IGlobalSettingsWorkItem
    {
        void SaveGlobalSettings();
    }
}
