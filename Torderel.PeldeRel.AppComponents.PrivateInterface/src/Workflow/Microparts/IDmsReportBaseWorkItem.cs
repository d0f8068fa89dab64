/*
 * The work item that shows the report of a recycle-bin action run by userId since startDateTime on an archive.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts
{
    using System;

    public interface IDmsReportBaseWorkItem : IDmsMicropartWorkItem
    {
        void ShowReportDialogForCurrentWorkflow(int userId, DateTime startDateTime, string archiveName);
    }
}
