using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Schnittstelle zum Speichern und Laden von PEA-Settings
    /// </summary>
    public interface IPeaSettingsManager
    {
        /// <summary>
        /// Zum Speichern der PEA-Settings
        /// </summary>
        /// <param name="peaSettings">PEA-Settings</param>
        /// <returns>Gibt Fehler zurück, falls die PEA-Settings nicht gespeichert werden konnten</returns>
        SettingsSaveError SaveSettings(IPeaSettings peaSettings);
        
        /// <summary>
        /// Zum Laden der PEA-Settings
        /// </summary>
        /// <returns>Gibt die PEA-Settings zurück oder null, falls die PEA-Setting nicht geladen werden konnten.</returns>
        IPeaSettings LoadSettings();
    }
}
