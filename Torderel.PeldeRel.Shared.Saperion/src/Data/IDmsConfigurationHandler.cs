/*
 * Reads the DMS configuration: a value by section and key, or the given default where none is set.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDmsConfigurationHandler
    {
        string GetConfigurationValue(string section, string key, string defaultValue = null);
    }
}
