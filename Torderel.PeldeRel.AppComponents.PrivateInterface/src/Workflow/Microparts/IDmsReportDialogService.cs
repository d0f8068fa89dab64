/*
 * Builds a report (a title, column headers and the items column by column, row after row) and shows it in the
 * report dialog; CloseReport closes the dialog and drops the report.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts
{
    public interface IDmsReportDialogService
    {
        void Init(string reportName, short columnCount);

        void SetTitle(string title);

        void SetColHeaderText(short column, string text);

        void AddReportItem(short column, string text);

        void ShowReport(bool modal);

        void CloseReport();
    }
}
