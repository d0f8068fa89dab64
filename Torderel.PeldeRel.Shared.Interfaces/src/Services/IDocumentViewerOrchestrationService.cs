/*
 * Starts, feeds and closes the document viewer (Torderel.PeldeRel.DmsDocumentViewer).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDocumentViewerOrchestrationService
    {
        bool ViewerStarted { get; }
        void ShowDocument(string documentId);
        void CloseViewer();
    }
}
