namespace PeldeRel.Indi.Interface.Business
{
    /// <summary>
    /// Imports pre-made recognition results ("INDI" files) for a document that arrived in an import folder.
    /// Implemented by PeldeRel.Indi.AutomationExtender.Business.ImportManager.
    /// </summary>
    public interface IImportManager
    {
        /// <summary>Tries every configured import folder; the first non-blank result, else the given data.</summary>
        string ImportAnalyserData(string fileName, string currentAnalyserData);

        /// <summary>Serialised analyser data for the file in the folder; empty when no importer matched.</summary>
        string ImportAnalyserData(string fileName, string path, bool deleteIndiFile, string serializedAnalyserData);
    }
}
