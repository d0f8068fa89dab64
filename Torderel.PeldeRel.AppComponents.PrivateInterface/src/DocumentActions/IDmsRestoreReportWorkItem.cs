/*
 * The work item that shows the report a restore from the recycle bin left in its ReportContextContainer.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public interface IDmsRestoreReportWorkItem : IDmsMicropartWorkItem
    {
        void ShowReportDialogForCurrentWorkflow(int userId, DateTime startDateTime, string archiveName, ref ReportContextContainer reportContextContainer);
    }
}
