namespace PeldeRel.Recognition.ServiceContracts.Interfaces
{
    /// <summary>
    /// Defies the document state for status bar
    /// </summary>
    public enum DocumentState
    {
        /// <summary>
        /// No state available
        /// </summary>
        None,
        /// <summary>
        /// Recognition not possible: no change required on this pipeline step
        /// </summary>
        AnalysisNotPossible,
        /// <summary>
        /// Recognition possible: need to changes on this pipeline step
        /// </summary>
        AnalysisPossible,
        /// <summary>
        /// Still waiting to be processed
        /// </summary>
        Waiting,
        /// <summary>
        /// Succesfully finisched with OCR rules 
        /// </summary>
        OcrCompleted,
        /// <summary>
        /// Succesfully finished with analyze rules 
        /// </summary>
        InsidersCompleted,
        /// <summary>
        /// Successfully fonished processing all pipeline steps.
        /// </summary>
        AnalysisCompleted,
        /// <summary>
        /// Processing failed in some pipeline step.
        /// </summary>
        Error,
        NoDocumentType,
        AnalysingError,
        /// <summary>
        /// The state of another version that the tray extender (101) shows like AnalysisCompleted; no part sets it.
        /// </summary>
        Epbat,
        /// <summary>
        /// The state of another version that the new DMS client (039) counts as a successful analysis; no part sets it.
        /// </summary>
        Accepted,
        /// <summary>
        /// States of another version that the Fred tray extender (122) reads and sets (Finalized after the mask is archived).
        /// </summary>
        Success,
        Finalized,
        NoInformationData
    }
}
