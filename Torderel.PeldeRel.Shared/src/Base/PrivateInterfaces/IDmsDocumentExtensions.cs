/*
 * Casts a document to IDmsDocumentInternal to expose its internal settings, returning null when
 * the document is null or lacks that interface.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using Interfaces.DomainModel;

    public static class IDmsDocumentExtensions
    {
        public static IDmsDocumentInternal AsDmsDocumentInternal(this IDmsDocument document)
        {
            return document as IDmsDocumentInternal;
        }
    }
} //ns
