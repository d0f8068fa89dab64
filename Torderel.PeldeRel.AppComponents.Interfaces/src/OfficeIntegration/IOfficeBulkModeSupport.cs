/*
 * Separate capability an adapter can also implement to act on several selected documents at once.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeBulkModeSupport
    {
        void ArchiveSelectedDocuments();
        void AddSelectedDocumentsToDocument();
    }
}
