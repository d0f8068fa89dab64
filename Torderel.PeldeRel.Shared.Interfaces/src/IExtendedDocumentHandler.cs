/*
 * Declares document queries beside the main handler: loading an IDmsDocument and asking who has it
 * checked out, locked or open, where ref parameters hand back that user's name next to the bool.
 * It also reads a property by document id and lists uids without loading the document.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    public interface IExtendedDocumentHandler
    {
        void LoadDmsDocument(IDmsDocument dmsDocument);

        string IsDmsDocumentCheckedOut(IDmsDocument dmsDocument);

        bool IsDmsDocumentLockedByMe(IDmsDocument dmsDocument, string userName, ref string lockedUser);

        bool IsDocumentAccessedByAnyone(IDmsDocument dmsDocument, ref string accessingUser);

        string GetDocumentPropertByNameSecurelink(string documentId, string propertyName);

        IList<string> GetAllUidsWithoutLoad(string xhDoc);

        IList<string> GetAllUidsWithoutLoadByUniqueDocId(string uniqueDocId, string documentContext);
    }
}
