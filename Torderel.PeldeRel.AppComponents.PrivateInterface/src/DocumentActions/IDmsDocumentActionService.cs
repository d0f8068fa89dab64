/*
 * Runs a recycle-bin action (DocumentActionContext) on documents of an archive, for a list of unique ids or for
 * the request of the mask control.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System.Collections.Generic;

    public interface IDmsDocumentActionService
    {
        bool ExecuteAction(IEnumerable<string> documents, int userId, string archiveName, DocumentActionContext actionContext);

        bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DocumentActionContext actionContext);
    }
}
