// The document tray's public contract (project's own), written from its implementation (002's ExternalDataIndexMaskManager,
// registered as this service): fills a tray document's index data from a document's outside metadata (a tax-office mailbox).
namespace PeldeRel.Dokumentekorb.Public
{
    public interface IExternalDataIndexMaskProvider
    {
        /// <summary>Sets the document's index data from the metadata and returns the document; null for a null argument.</summary>
        ITrayDocument CreateWithExternalMetadata(ITrayDocument document, IExternalMetadataContainer metadataContainer);
    }
}
