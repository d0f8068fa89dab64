/*
 * Controller of the report dialog: the export settings of the report list (whether a saved report opens by
 * itself), the remark and resolve-hint texts the view shows, and SaveReport, which writes the report list of the
 * work item's report-list state handler as an HTML table (or CSV, as the settings say) into the temporary folder,
 * names the file in the remark and opens it when asked.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    /// <summary>
    /// Every SaveReport call reads the settings below and the report list from the work item's
    /// services, then writes one file.
    /// </summary>
    public sealed class ReportDialogController : MicropartBaseController
    {
        /// <summary>
        /// RemarkAndStatePresent is derived from this field, not stored on its own.
        /// </summary>
        private string _remarkAndStateText;
        private string _resolveHintText;

        /// <summary>
        /// One settings object per controller; SaveReport overwrites its HtmlAutoOpen on each call.
        /// </summary>
        public IDmsReportListExportServiceSetupData ReportListSetupData { get; } = new DmsReportListExportServiceSetupData();

        public string RemarkAndStateText
        {
            get { return _remarkAndStateText; }
            set
            {
                _remarkAndStateText = value;
                // Both names are raised because RemarkAndStatePresent depends on this field, so
                // bound views refresh it as well.
                FirePropertyChanged(new[] { "RemarkAndStateText", "RemarkAndStatePresent" });
            }
        }

        /// <summary>
        /// Null and empty text both count as absent.
        /// </summary>
        public bool RemarkAndStatePresent => !string.IsNullOrEmpty(_remarkAndStateText);

        public string ResolveHintText
        {
            get { return _resolveHintText; }
            set
            {
                _resolveHintText = value;
                FirePropertyChanged("ResolveHintText");
            }
        }

        public string SaveReport(bool autoOpen)
        {
            var model = WorkItem.Services.Get<IDmsReportListStateHandler>(true).ReportListModel;
            // The flag is stored in the settings and also decides the Process.Start call below.
            ReportListSetupData.HtmlAutoOpen = autoOpen;
            // With a null TimestampFormat the pattern yyyyMMdd_HHmmss is used; the name is
            // BaseFilename, an underscore, the stamp and .csv or .html, so two saves within the
            // same second get the same name and the second one overwrites the first.
            var fileName = ReportListSetupData.BaseFilename + "_" + DateTime.Now.ToString(ReportListSetupData.TimestampFormat ?? "yyyyMMdd_HHmmss")
                + (ReportListSetupData.ExportToCsv ? ".csv" : ".html");
            // Written into the current user's temporary folder, not next to the application.
            var path = Path.Combine(Path.GetTempPath(), fileName);
            var text = new StringBuilder();
            if (ReportListSetupData.ExportToCsv)
            {
                // The header row takes the titles in ColumnHeaders order, separated by semicolons.
                text.AppendLine(string.Join(";", model.ColumnHeaders.Select(h => h.Title)));
                foreach (var row in model.ColumnValues)
                {
                    // Cells are sorted by Position; a null value becomes an empty string through
                    // Convert.ToString.
                    text.AppendLine(string.Join(";", row.OrderBy(v => v.Position).Select(v => Convert.ToString(v.Value))));
                }
            }
            else
            {
                text.Append("<html><body><table border=\"1\"><tr>");
                foreach (var header in model.ColumnHeaders)
                {
                    // Titles and cell values are HTML-encoded, so a title such as a<b is written
                    // as a&lt;b.
                    text.Append("<th>").Append(WebUtility.HtmlEncode(header.Title)).Append("</th>");
                }

                text.AppendLine("</tr>");
                foreach (var row in model.ColumnValues)
                {
                    text.Append("<tr>");
                    foreach (var value in row.OrderBy(v => v.Position))
                    {
                        text.Append("<td>").Append(WebUtility.HtmlEncode(Convert.ToString(value.Value))).Append("</td>");
                    }

                    text.AppendLine("</tr>");
                }

                text.AppendLine("</table></body></html>");
            }

            // Overwrites any file at the path; Encoding.UTF8 also writes a byte order mark.
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            // Goes through the property setter, so the view is notified of the new remark.
            RemarkAndStateText = "Report gespeichert: " + path;
            if (autoOpen)
            {
                // Runs only when autoOpen is true; the path is returned either way.
                Process.Start(path);
            }

            return path;
        }
    }
}
