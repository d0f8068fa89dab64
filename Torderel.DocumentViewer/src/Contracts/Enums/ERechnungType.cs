namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Typ der E-Rechnungsmeldung
    /// </summary>
    public enum ERechnungType
    {
        /// <summary>
        /// Originalmeldung = Fehler- und Positivmeldungen des Validierungsservice
        /// </summary>
        Originalmeldung,
        /// <summary>
        /// Positivmeldung
        /// </summary>
        Positivmeldung,
        /// <summary>
        /// Fehlermeldung
        /// </summary>
        Fehlermeldung,
        // Types the model derives from the status.
        MachineReadable,
        Signiert,
        Unsigniert
    }
}
