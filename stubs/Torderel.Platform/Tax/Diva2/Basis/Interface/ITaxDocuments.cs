// Stand-in for the Diva2 tax-document mailbox client's contract: the unread documents of the mailbox, one document by
// id, marking it read and assigning it to a client. 013's offline test mode implements it.
namespace Torderel.Tax.Diva2.Basis.Interface
{
    using System;
    using System.Collections.Generic;

    public interface ITaxDocuments
    {
        IEnumerable<Guid> FindIdsOfUnreadDocuments();

        TaxDocument GetDocumentById(Guid documentId);

        void MarkDocumentAsReadById(Guid documentId);

        void AssignDocumentWithIdTo(Guid documentId, Client client);
    }
}
