/*
 * The two entry points every recycle-bin action service offers: for a list of unique ids of an archive, and for
 * the request of the mask control; both start at startDateTime and answer whether the action ran.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System;
    using System.Collections.Generic;

    public interface IDmsDocumentActionServiceBase
    {
        bool ExecuteAction(IEnumerable<string> documents, int userId, string archiveName, DateTime startDateTime);

        bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DateTime startDateTime);
    }
}
