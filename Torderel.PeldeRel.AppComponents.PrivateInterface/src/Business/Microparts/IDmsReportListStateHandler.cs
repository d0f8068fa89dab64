/*
 * Holds the report-list model that the report dialog's list shows; Reset drops it.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsReportListStateHandler
    {
        IDmsReportListModel ReportListModel { get; set; }

        void Reset();
    }
}
