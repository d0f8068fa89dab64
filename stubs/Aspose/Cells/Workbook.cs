// Stand-in for Aspose.Cells.Workbook: no spreadsheet reader is present, so opening a file fails.
using System;
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class Workbook : IDisposable
    {
        public Workbook(string fileName)
        {
            throw StandInRenderer.NotAvailable("Aspose.Cells.Workbook");
        }

        public IList<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public void Save(string fileName, PdfSaveOptions saveOptions)
        {
            throw StandInRenderer.NotAvailable("Aspose.Cells.Workbook.Save");
        }

        public void Dispose()
        {
        }
    }
}
