/*
 * Lists the outcomes of requesting a document's analysis: Success, or the step or condition that
 * stopped it.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Analyze states of recognition
    /// </summary>
    public enum DocumentAnalyseState
    {
        Success,
        NoAnalyseInstruction,
        InvalidLifetimeManagerStatus,
        ExecuteSyncOperationFailed,
        AddDocumentToQueueFailed,
        ExceptionOccurred,
        // The start value of another version: the Fred tray extender (122) holds it until a request answers.
        NotExecuted,
    }
}
