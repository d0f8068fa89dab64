// Stand-in for Aspose.Cells.Rendering.WorkbookRender: no renderer is present.
namespace Aspose.Cells.Rendering
{
    public class WorkbookRender
    {
        public WorkbookRender(Workbook workbook, ImageOrPrintOptions options)
        {
            throw StandInRenderer.NotAvailable("Aspose.Cells.Rendering.WorkbookRender");
        }

        public int PageCount { get; }
    }
}
