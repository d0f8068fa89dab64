namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Interface für das Konfigurieren der PEA
    /// </summary>
    public interface IPeaConfigureManager
    {
        /// <summary>
        /// Änderung des Zeitraums
        /// </summary>
        /// <param name="timeSpan">Der zuletzt aktive Zeitraum</param>
        /// <returns>Gibt einen Fehler zurück, falls die Änderung gescheitert ist. Ist sie erfolgreich wird <c>True</c> zurückgegeben</returns>
        bool SetTimeSpan(string timeSpan);

        /// <summary>
        /// Bestimmung des zuletzt aktiven Zeitraums
        /// </summary>
        /// <returns>Der zuletzt aktive Zeitraum (7, 30, 90 Tage). Ist ein Fehler gescheitert, wird 30 Tage zurückgegeben</returns>
        string GetTimeSpan();

        /// <summary>
        /// Berechnet das Startdatum für die Liste der zu klassifizierenden Dokumente
        /// </summary>
        /// <param name="timeSpan">Zeitraum für einen PEA-Lauf</param>
        string GetStartDate(string timeSpan);

        /// <summary>
        /// Gibt an ob der Prozess zum Aktualisieren des Matchings
        /// gestartet werden soll
        /// </summary>
        bool ShouldStartMatchingData();
    }
}
