/*
 * Status codes of an e-invoice signature check. The numbers are explicit and not contiguous:
 * NotDefined is 0, then come 7, 8 and 10 to 19, and Originalmeldung stands apart at 100. Members
 * must keep their numbers, so inserting a member without a value would take the number after the
 * member before it.
 */
namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Status der E-Rechnung
    /// </summary>
    public enum ERechnungStatus
    {
        /// <summary>
        /// NotDefined
        /// </summary>
        NotDefined,

        /// <summary>
        /// SignaturGueltig
        /// </summary>
        SignaturGueltig = 7,

        /// <summary>
        /// KeineSignaturErzeugt
        /// </summary>
        KeineSignaturErzeugt = 8,

        /// <summary>
        /// KeineSignaturInRechnung
        /// </summary>
        KeineSignaturInRechnung = 10,

        /// <summary>
        /// UngeeigneterAlgorithmus
        /// </summary>
        UngeeigneterAlgorithmus = 11,

        /// <summary>
        /// NichtGenuegendSignaturInformationen
        /// </summary>
        NichtGenuegendSignaturInformationen = 12,

        /// <summary>
        /// SignaturUngueltig
        /// </summary>
        SignaturUngueltig = 13,

        /// <summary>
        /// From here to SignaturGueltigTorderel the numbers run without gaps from 14 to 19.
        /// </summary>
        SignaturUngueltig14 = 14,

        SignaturUngueltig15 = 15,

        KeineSignaturIdentifiziert = 16,

        KeinAbschliessendesVerifikationsergebnis = 17,

        TechnischerFehler = 18,

        /// <summary>
        /// The last of the run; Originalmeldung keeps its distance at 100.
        /// </summary>
        SignaturGueltigTorderel = 19,

        /// <summary>
        /// Aus der E-Rechnungs-Validierung mitgeschickte Originalmeldung 
        /// </summary>
        Originalmeldung = 100,
        // Further states the model tells apart.
        MachineReadable = 101,
        SigniertAngezeigt = 102,
        SigniertZugestellt = 103
    }
}
