using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager zum Steuern des Zustands der PEA
    /// </summary>
    public interface IPeaStateManager
    {
        /// <summary>
        /// Gibt den aktuellen Laufzustand der PEA zurück
        /// </summary>
        bool IsPeaRunning { get; }
        
        /// <summary>
        /// Gibt den aktuellen Aktivierungszustand der PEA zurück
        /// </summary>
        /// <remarks>
        /// Die PEA kann aktiviert sein, ohne das sie läuft.
        /// </remarks>
        bool IsPeaActive { get; }

        /// <summary>
        /// Starte die PEA
        /// </summary>
        /// <param name="importFolder">Pfad des Import-Verzeichnisses</param>
        /// <param name="dataPath">Pfad der PEA-Datenbank</param>
        /// <param name="autoCreateContainer">Containerautomatik ein/ausschalten</param>
        /// <param name="userAccountIdentifier">Guid des ausführenden Nutzerkontos</param>
        /// <param name="splitTiffs">Wie sollen Tiffs aufgesplitte werden</param>
        /// <param name="fileMasks">Maske der zu überwachenden Dateien (Dateiverknüpfungen) für die PEA</param>
        /// <returns><c>True</c> wenn die PEA erfolgreich gestartet wurde, ansonsten <c>False</c></returns>
        bool StartPea(string importFolder, string dataPath, bool autoCreateContainer, string userAccountIdentifier, bool splitTiffs, string[] fileMasks);

        /// <summary>
        /// Beenden der PEA falls sie im "Wartezustand" arbeitet, wenn der übergebene Ordner identisch mit dem PEA-Importordner ist.
        /// </summary>
        /// <param name="importFolder">Automatisch benutzte Ordner für Importobjekte</param>
        /// <returns>Wahr wenn PEA direkt stoppt ("Wartezustand") ansonsten Falsch</returns>
        bool StopPea(string importFolder);

        /// <summary>
        /// Gibt an, ob die PEA-Datenbankversion älter als die erwartete ist.
        /// </summary>
        /// <returns>Wahr, wenn die PEA-Datenbankversion älter ist ansonsten Falsch.</returns>
        bool IsDbVersionOk();
    }
}
