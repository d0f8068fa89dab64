namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Interface für das Konfigurieren der PEA
    /// </summary>
    public interface IPeaPlugInManager
    {
        /// <summary>
        /// Ist der <see cref="ModuleKeys.Indi">INDI</see> schon geladen
        /// </summary>
        bool IsIndiEnabled();

        /// <summary>
        /// Lädt den <see cref="ModuleKeys.Indi">INDI</see>
        /// </summary>
        void LoadIndiPlugIn();

        /// <summary>
        /// Gibt den Wert der Konfiguration AutoActivat der config.xml zurück
        /// </summary>
        /// <returns>ist die PEA aktiviert (true / false)</returns>
        bool IsAutoActivatePeaEnabled();

        /// <summary>
        /// Gibt den Wert der Konfiguration fuer die DocTray eines Fremdsystem von der config.xml zurück 
        /// </summary>
        /// <returns>ist die PEA-Anzeige im DocTray eines Fremdsystem aktiviert (true / false)</returns>
        bool IsDocTrayForForeignSystem();
    }
}
