using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Schnittstelle zur Analyse von Dokumenten
    /// </summary>
    public interface IPeaAnalyseManager
    {
        /// <summary>
        /// Stößt eine Analyse eines Dokuments an
        /// </summary>
        /// <param name="analyseParameter">Parameter des Analysevorgangs</param>
        /// <returns>Liefert <c>true</c> wenn das Analysieren erfolgreich war, ansonsten <c>false</c></returns>
        bool AnalyseDocument(AnalyseParameter analyseParameter);

        /// <summary>
        /// Kann das Dokument analysiert werden
        /// </summary>
        /// <param name="fileExtension">Dateierweiterung des Dokuments</param>
        /// <returns>Liefert <c>true</c> wenn das Dokument analysiert werden kann, ansonsten <c>false</c></returns>
        bool IsDocumentAnalysable(string fileExtension);
    }
}
