/*
 * The report dialog service: Init, SetTitle, SetColHeaderText and AddReportItem build a report list (columns,
 * then the items column by column, row after row); ShowReport shows it in the report dialog of a report-dialog
 * work item of its own, CloseReport ends that work item and drops the report.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using Torderel.Framework.PresentationModel;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
    using Torderel.PeldeRel.Shared.Interfaces;

    [DmsService(typeof(IDmsReportDialogService))]
    public sealed class DmsReportDialogService : IDmsReportDialogService
    {
        private DmsReportListModel _model;
        private string _title;
        private DmsReportDialogWorkItem _dialogWorkItem;

        public void Init(string reportName, short columnCount)
        {
            _model = new DmsReportListModel(columnCount);
            _title = reportName;
        }

        public void SetTitle(string title)
        {
            _title = title;
        }

        public void SetColHeaderText(short column, string text)
        {
            _model.ColumnHeaders[column].Title = text;
        }

        public void AddReportItem(short column, string text)
        {
            _model.AddItem(column, text);
        }

        public void ShowReport(bool modal)
        {
            _dialogWorkItem = new UIWorkItem().WorkItems.AddNew<DmsReportDialogWorkItem>();
            _dialogWorkItem.ShowReport(_title, _model, modal);
        }

        public void CloseReport()
        {
            _dialogWorkItem?.Terminate();
            _dialogWorkItem = null;
            _model = null;
        }
    }
}
