/*
 * The check before moving documents into the recycle bin, purging them or clearing the recycle bin: the action may
 * run when the request has documents (selected ones or, for clearing, any); with none the user is told (DMS89302)
 * and it stops.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System;
    using Torderel.Framework.Messages;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.Workflow.Microparts;

    [WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.DeletePrerequisitesWorkitem")]
    [WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.PurgePrerequisitesWorkitem")]
    [WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.ClearRecyclebinPrerequisitesWorkitem")]
    public sealed class DmsDocumentActionPrerequisitesWorkItem : DmsBaseMicropartWorkItem, IDmsPrerequisitesBaseWorkItem
    {
        public bool QueryDocumentList(MultiIndexRequestData requestData)
        {
            if (requestData == null)
            {
                throw new ArgumentNullException("requestData", "NO request-data given!");
            }

            if (requestData.AllDocumentsCount == 0 && requestData.SelectedDocumentsCount == 0)
            {
                MessageManager.Show<MessageResult>("DMS89302");
                return false;
            }

            requestData.UseOnlySelected = requestData.SelectedDocumentsCount > 0;
            return true;
        }
    }
}
