/*
 * A report list built column by column: its column headers (text columns) and its rows; AddItem for column 0
 * begins a new row, the other columns fill the current one.
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    public sealed class DmsReportListModel : IDmsReportListModel
    {
        public DmsReportListModel(short columnCount)
        {
            ColumnHeaders = new List<ReportListColumnHeader>();
            ColumnValues = new List<ReportListColumnValue[]>();
            for (var column = 0; column < columnCount; column++)
            {
                ColumnHeaders.Add(new ReportListColumnHeader { Title = string.Empty });
            }
        }

        public IList<ReportListColumnHeader> ColumnHeaders { get; }

        public IList<ReportListColumnValue[]> ColumnValues { get; }

        public void AddItem(short column, string text)
        {
            if (column == 0 || ColumnValues.Count == 0)
            {
                var row = new ReportListColumnValue[ColumnHeaders.Count];
                for (var position = 0; position < row.Length; position++)
                {
                    row[position] = new ReportListColumnValue { Position = position, Value = string.Empty };
                }

                ColumnValues.Add(row);
            }

            ColumnValues[ColumnValues.Count - 1][column].Value = text ?? string.Empty;
        }
    }
}
