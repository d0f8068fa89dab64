/*
 * Reads and writes OiSettings and finds the OfficeComponent for an application; the settings
 * argument defaults to null, so callers may omit it.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOiSettingsService
    {
        OiSettings OiSettings { get; }
        OiSettings ReadOiSettings();
        void WriteOiSettings(OiSettings settings);
        OfficeComponent GetOfficeComponent(OiApplication application, OiSettings settings = null);

    }
}
