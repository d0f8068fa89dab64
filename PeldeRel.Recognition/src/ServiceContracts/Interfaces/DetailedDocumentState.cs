/*
 * Pairs a document state value with a text that describes it.
 */
namespace PeldeRel.Recognition.ServiceContracts.Interfaces
{
    public class DetailedDocumentState
    {
        public DocumentState State { get; set; }
        public string StateText { get; set; }
    }
}
