// Stand-in for the vendor framework's settings context: the settings of one context key.
namespace Torderel.Framework.SettingsModel
{
    public interface ISettingsContext
    {
        string Key { get; }

        void WriteSettings(string settingsKey, object settings);
    }
}
