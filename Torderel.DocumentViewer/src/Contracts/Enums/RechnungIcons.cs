namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Icons für die ERechnung
    /// </summary>
    public enum RechnungIcons
    {
        /// <summary>
        /// Kein Icon
        /// </summary>
        None = 0x00,
        /// <summary>
        /// X-Rot. Unplausibler Schlüssel, ungeigiet Algorithmus, nicht genügend Signaturinformationen, Signatur ungültig, Signatur ungültig 14, Signatur ungültig 15, keine Signatur in Rechnung, keine Signatur identifiziert, kein abschließendes Verifikationsergebnis, technischer Fehler
        /// </summary>
        SignaturFehler = 0x01,

        /// <summary>
        /// Grüner Haken. OK
        /// </summary>
        SignaturOk = 0x02,
        /// <summary>
        /// Grüner Haken mit TORDEREL-Logo.
        /// </summary>
        SignaturOkTorderel = 0x04,
        /// <summary>
        /// X-Rot. Keine Signatur erzeugt.
        /// </summary>
        SingaturOrginalElektronischeRechnung = 0x08
    }
}
