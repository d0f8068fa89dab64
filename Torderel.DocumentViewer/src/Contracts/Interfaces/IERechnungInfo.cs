namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using Torderel.DocumentViewer.Contracts.Enums;

    /// <summary>
    /// Information about the ERechnungInfo 
    /// </summary>
    public interface IERechnungInfo
    {
        /// <summary>
        /// Status of the E-Rechnung
        /// </summary>
        ERechnungStatus ERechnungStatus { get; }

        /// <summary>
        /// If a E-Rechnung is defined, this property will return the type of the E-Rechnung
        /// </summary>
        ERechnungType ERechnungType { get; }
        /// <summary>
        /// Url to the prüfprotokoll
        /// </summary>
        string PruefProtokollUrl { get; }
        /// <summary>
        /// Url to the Signatur
        /// </summary>
        string SignaturUrl { get; }
        /// <summary>
        /// Description of the Prüfprotokoll
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Type of the Signatur
        /// </summary>
        ERechnungSignaturType ERechnungSignaturType { get; }

    }
}
