/*
 * Declares the public document operations: listing and cleaning a document's files, reading its
 * title and named properties by id, and loading, saving, storing and editing documents through a
 * mask. It also covers checking out, checking in, discarding and locking documents, and moving
 * between root documents and their sub-documents. Lookups by id take a string, while the other
 * operations pass an IDmsDocument object.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDmsDocumentAccess
    {
        IEnumerable<string> GetDocumentFileList(string documentId);
        void CleanDocumentDirectory();

        string GetTitle(string documentId);
        string GetPropertyByName(string documentId, string propertyName);

        string GetPropertyByNameSecurelink(string documentId, string propertyName);

        /// <summary>
        /// Returns nothing, so whatever it reads can only reach the caller through the passed
        /// document or side effects; isLeafDocument defaults to false.
        /// </summary>
        void GetDocumentProperties(IDmsDocument document, bool isReadonly, bool isLeafDocument = false);
        void CloseDocument(IDmsDocument document);
        void SaveModifiedDocument(IDmsDocument document);
        void StoreNewDocument(IDmsDocument document, string maskName, bool userEdit);
        void StoreNewDocument(IDmsDocument document);
        bool EditDocumentProperties(IDmsDocument document, string maskName);
        bool CheckDocumentIsAccessible(IDmsDocument document);

        /// <summary>
        /// withOptionalLock defaults to true and resultingLeafDocument to null, so the shortest
        /// call passes only the root document.
        /// </summary>
        void CheckoutDocument(IDmsDocument rootDocument, bool withOptionalLock = true, IDmsDocument resultingLeafDocument = null);
        void CheckinDocument(IDmsDocument document);
        void DiscardDocument(IDmsDocument document);
        string GetCheckOutUser(IDmsDocument document);
        string GetRootUidForSubDocument(IDmsDocument document);
        SubDocumentInfo GetSubDocumentInfoFromRootDocument(IDmsDocument rootDocument, string leafUid);
        IDmsDocument GetSubDocumentByLeafPosition(IDmsDocument rootDocument, int leafPosition, string leafName = null);
        string LockDocument(IDmsDocument document);
        string UnlockDocument(IDmsDocument document);

        IDmsDocument GetRootDocumentFromSubDocument(IDmsDocument subDocument);
        IDmsDocument CloneDmsDocument(IDmsDocument masterDocument, bool includingDocument);


        void CheckoutSubDocument(IDmsDocument subDocument);
        void CheckinSubDocument(IDmsDocument subDocument);
        void DiscardSubDocument(IDmsDocument subDocument);
        void ExportSubDocument(IDmsDocument subDocument, string destinationFile);
    }
}
