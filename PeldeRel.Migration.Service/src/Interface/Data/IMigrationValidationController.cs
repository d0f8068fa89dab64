namespace PeldeRel.Migration.Service.Interface.Data
{
    /// <summary>
    /// Interface mit den Methoden zum Prüfen auf Validate Backup
    /// </summary>
    public interface IMigrationValidationController
    {
        /// <summary>
        /// Methode um die Anzahl der aktivierten Systemuser im DMS-Classic zu ermitteln
        /// </summary>
        /// <returns>Anzahl der aktivierten Systemuser</returns>
        int GetCountOfDmsClassicActivatedSystems();

        /// <summary>
        /// Methode um die Anzahl der gültigen Dokumente aus dem DMS Classic IArchiv zu ermitteln
        /// </summary>
        /// <returns>Anzahl der gültigen Dokumente</returns>
        int GetCountOfDmsClassicIArchivDocuments();

        /// <summary>
        /// Methode um die Anzahl der gültigen Dokumente aus dem DMS Classic IBeleg zu ermitteln
        /// </summary>
        /// <returns>Anzahl der gültigen Dokumente</returns>
        int GetCountOfDmsClassicIBelegDocuments();

        /// <summary>
        /// Methode um die Anzahl der Dokumente aus dem DMS eigen zu ermitteln
        /// </summary>
        /// <returns>Anzahl der Dokumente</returns>
        int GetCountOfPeldeRelDocuments();

        /// <summary>
        /// Methode um das Datenbestandsid aus dem DMS Classic zu ermitteln
        /// </summary>
        /// <returns>Datenbestandsid aus dem DMS Classic</returns>
        int GetDatenbestandsIdFromDmsClassic();
    }
}
