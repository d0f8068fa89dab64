// Stand-in for the vendor framework's settings manager: settings objects by context and key, kept as files.
namespace Torderel.Framework.SettingsModel
{
    using System;
    using Torderel.Framework.ObjectBuilder;

    public interface ISettingsManager
    {
        string ActiveSettingsContextKey { get; set; }

        ISettingsContext GetSettingsContext(string contextKey);

        /// <summary>The settings of the key in the context; a new T where none are kept.</summary>
        T ReadSettings<T>(string contextKey, string settingsKey) where T : class;

        /// <summary>onDisk: read the file again rather than the settings kept in memory.</summary>
        T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk) where T : class;

        T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk, NotPresentBehavior notPresentBehavior) where T : class;

        T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk, NotPresentBehavior notPresentBehavior, bool isMandatory) where T : class;

        void WriteSettings(string contextKey, object settings, string settingsKey);

        /// <summary>Writes every settings object kept in memory to its file.</summary>
        void WriteAllSettings();

        void RemoveSettings(string contextKey, string settingsKey, Type settingsType, bool onDisk);
    }
}
