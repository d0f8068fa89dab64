namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Signatur Typ
    /// </summary>
    public enum ERechnungSignaturType
    {
        /// <summary>
        /// NotDefined (ohne Hinweisblatt)
        /// </summary>
        NotDefined,
        /// <summary>
        /// abgesetzt
        /// </summary>
        Abgesetzt = 1,
        /// <summary>
        /// verbunden
        /// </summary>
        Verbunden = 2,
        /// <summary>
        /// integriert
        /// </summary>
        Integriert = 3,
        /// <summary>
        /// ohne
        /// </summary>
        Ohne = 4
    }
}
