/*
 * The Diva2 mailbox workflows the tray's data provider and writer run: read the unread documents into the tray, and
 * assign one to a client. Written from its callers in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Interface
{
    using System;
    using PeldeRel.Dokumentekorb.Communication.Interface;
    using PeldeRel.Dokumentekorb.Presentation;

    public interface IDivaWorkflowManager
    {
        TransferResult ExecuteWorkflowRead(IWaitDialog waitDialog);

        void ExecuteWorkflowAssignDocumentWithIdToClient(Guid uuid, string masterClientNumber);
    }
}
