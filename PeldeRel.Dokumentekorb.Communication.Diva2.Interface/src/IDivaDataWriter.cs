/*
 * Writes back to the Diva2 mailbox: a document is assigned to a client by its master client number. Written from its
 * implementation in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Interface
{
    using System;

    public interface IDivaDataWriter
    {
        void AssignDocumentWithIdToClient(Guid uuid, string masterClientNumber);
    }
}
