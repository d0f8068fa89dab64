// Stand-in for Aspose.Cells.PdfSaveOptions.
namespace Aspose.Cells
{
    public class PdfSaveOptions
    {
        public int PageIndex { get; set; }
        public int PageCount { get; set; }
    }
}
