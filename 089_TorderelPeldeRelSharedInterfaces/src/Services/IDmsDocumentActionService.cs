/*
 * Runs a document action (purge, recycle bin) on the documents of a mask request for a user.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsDocumentActionService
    {
        bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DocumentActionContext actionContext);
    }
}
