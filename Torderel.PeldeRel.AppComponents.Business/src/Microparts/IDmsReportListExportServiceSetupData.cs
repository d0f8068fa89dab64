/*
 * The report list's export settings as read from and written to XML (see DmsReportListExportServiceSetupData).
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    public interface IDmsReportListExportServiceSetupData
    {
        string Version { get; set; }

        bool OpenAfterExport { get; set; }

        bool ExportToCsv { get; set; }

        bool UseDmsIniPath { get; set; }

        bool SkipFolderBrowser { get; set; }

        string BaseFilename { get; set; }

        string TimestampFormat { get; set; }

        bool HtmlAutoOpen { get; set; }

        bool HtmlUseStyleTemplate { get; set; }

        string HtmlStyleTemplate { get; set; }
    }
}
