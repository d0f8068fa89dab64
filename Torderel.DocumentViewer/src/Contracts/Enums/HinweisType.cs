namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Typen der Infotexte
    /// </summary>
    public enum HinweisType
    {
        /// <summary>
        /// 2 Zeilen Infoheader unten
        /// </summary>
        Infozeile,

        /// <summary>
        /// grüne FAG
        /// </summary>
        Positivmeldung,

        /// <summary>
        /// rot blinkende FAG
        /// </summary>
        Warnhinweis,

        /// <summary>
        /// rote FAG ohne Blinken
        /// </summary>
        Fehlermeldungen
    }
}
