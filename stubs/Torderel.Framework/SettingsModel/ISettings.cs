// Stand-in for the vendor framework's settings object: kept by the settings manager (serialized with XmlSerializer).
namespace Torderel.Framework.SettingsModel
{
    public interface ISettings
    {
        bool IsDirty { get; set; }

        /// <summary>Called before the settings are written.</summary>
        void PrepareSaving();
    }
}
