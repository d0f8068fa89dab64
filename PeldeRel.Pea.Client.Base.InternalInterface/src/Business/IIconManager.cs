using System.Drawing;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Liefert Icons
    /// </summary>
    public interface IIconManager
    {
        /// <summary>
        /// DialogIcon zum Analysieren eines Dokuments
        /// </summary>
        Image AnalyzedImage { get; }

        /// <summary>
        /// DialogIcon für noch nicht analysierte Dokumente
        /// </summary>
        Image WaitForAnalysisImage { get; }

        /// <summary>
        /// DialogIcon für fehlerhaft analysierte Dokumente
        /// </summary>
        Image AnalysisErrorOccurredImage { get; }

        /// <summary>
        /// DialogIcon für in der Analyse befindlichen Dokumente
        /// </summary>
        Image AnalysisPossibleImage { get; }

        /// <summary>
        /// DialogIcon für die aktuell nicht analysierten Dokumente
        /// </summary>
        Image AnalysisNotPossibleImage { get; }

        /// <summary>
        /// DialogIcon für die Aktivierung der PEA im DocTray
        /// </summary>
        Image ActivatePeaImage { get; }
    }
}
