/*
 * The report after moving documents into the recycle bin or purging them: shows the report rows the action left
 * in the parent work item's state (DmsDocumentActionWorkItemBase.ReportStateKey) as the restore report does, and
 * takes them out of the state.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
    using Torderel.PeldeRel.AppComponents.Workflow.RestoreService;

    [WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.DeleteReportDialogWorkitem")]
    [WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.PurgeReportDialogWorkitem")]
    public sealed class DmsDocumentActionReportWorkItem : DmsRestoreReportWorkItem, IDmsReportBaseWorkItem
    {
        public void ShowReportDialogForCurrentWorkflow(int userId, DateTime startDateTime, string archiveName)
        {
            var report = Parent.State[DmsDocumentActionWorkItemBase.ReportStateKey] as ReportContextContainer;
            Parent.State.Remove(DmsDocumentActionWorkItemBase.ReportStateKey);
            if (report != null)
            {
                ShowReportDialogForCurrentWorkflow(userId, startDateTime, archiveName, ref report);
            }
        }
    }
}
