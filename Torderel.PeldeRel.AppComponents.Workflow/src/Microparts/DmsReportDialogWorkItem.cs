/*
 * Shows a report list in the report dialog ("Microparts.ReportDialogView", whose list is "Microparts.ReportListView"):
 * the list goes to the work item's report-list state handler, the dialog into a window of its own, titled with the
 * report's title, modal where asked. Terminating removes the dialog and its window.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using System.ComponentModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    /// <summary>
    /// Work item for one report dialog. DmsReportDialogService.ShowReport creates a new one on each
    /// call, and CloseReport terminates the latest.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.AppComponents.Microparts.ReportDialogWorkitem")]
    public sealed class DmsReportDialogWorkItem : DmsBaseMicropartWorkItem
    {
        private ISmartPart _reportDialogView;
        private IWorkspace _reportDialogWorkspace;

        public void ShowReport(string title, IDmsReportListModel reportListModel, bool modal)
        {
            // The report list is handed to the state handler, registered here on first use, before
            // the workspace and the view are created.
            var stateHandler = Services.Get<IDmsReportListStateHandler>() ?? Services.AddNew<DmsReportListStateHandler, IDmsReportListStateHandler>();
            stateHandler.ReportListModel = reportListModel;
            _reportDialogWorkspace = WorkspaceManager.AddNewWorkspace(
                "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace",
                "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace", this);
            _reportDialogView = SmartPartManager.AddNewSmartPart("Microparts.ReportDialogView", "Microparts.ReportDialogView", this);
            var view = ToSmartPartControl(_reportDialogView);
            var layoutInfo = (view as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo ?? new WindowSmartPartInfo();
            // Set even when null or empty, unlike the note dialog, which keeps the view's own
            // title in that case.
            layoutInfo.Title = title;
            layoutInfo.Modal = modal;
            _reportDialogWorkspace.Show(view, layoutInfo);
        }

        /// <summary>
        /// The view is removed before its workspace, and both references are cleared so a second
        /// termination does nothing more.
        /// </summary>
        protected override void OnTerminating(CancelEventArgs args)
        {
            if (_reportDialogView != null)
            {
                SmartPartManager.RemoveSmartPart(_reportDialogView, this);
                _reportDialogView = null;
            }

            if (_reportDialogWorkspace != null)
            {
                WorkspaceManager.RemoveWorkspace(_reportDialogWorkspace, this);
                _reportDialogWorkspace = null;
            }

            base.OnTerminating(args);
        }
    }
}
