namespace PeldeRel.Indi.Interface.Business
{
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

    /// <summary>
    /// One kind of INDI file: reads the file of a document from a folder into the analyser data.
    /// </summary>
    public interface IImporter
    {
        /// <summary>
        /// Reads the INDI file of the document (its name without extension) in the folder into analyserData and, where
        /// asked, deletes it; false when the folder holds no such file.
        /// </summary>
        bool Import(string path, string fileName, bool deleteIndiFile, AnalyserData analyserData);
    }
}
