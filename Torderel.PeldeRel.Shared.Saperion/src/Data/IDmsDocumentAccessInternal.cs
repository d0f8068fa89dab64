/*
 * Declares the lower-level document operations: fetching a native IDocument by hex uid, loading
 * and deleting documents, checking lock and access state, and listing uids without a load.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDmsDocumentAccessInternal
    {
        IDocument GetSaperionDocumentByHexUid(string documentId);
        void LoadDmsDocument(IDmsDocument dmsDocument);

        bool DeleteDmsDocument(IDmsDocument dmsDocument);
        bool DirectDeleteDmsDocument(string xhDoc);
        /// <summary>
        /// lockedUser is passed by ref, like accessingUser below, so the caller must initialise it
        /// and can read back a user name beside the bool result.
        /// </summary>
        bool IsDmsDocumentLockedByMe(IDmsDocument dmsDocument, string userName, ref string lockedUser);
        bool IsDocumentAccessedByAnyone(IDmsDocument dmsDocument, ref string accessingUser);

        IList<string> GetAllUidsWithoutLoad(string xhDoc);

        IList<string> GetAllUidsWithoutLoadByUniqueDocId(string uniqueDocId, string context);
    }
}
