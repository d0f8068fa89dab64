/*
 * A report list: its column headers (title and type) and its rows, each row an array of values with their
 * column position.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    using System.Collections.Generic;

    public interface IDmsReportListModel
    {
        IList<ReportListColumnHeader> ColumnHeaders { get; }

        IList<ReportListColumnValue[]> ColumnValues { get; }
    }
}
