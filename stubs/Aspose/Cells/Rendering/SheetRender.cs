// Stand-in for Aspose.Cells.Rendering.SheetRender: no renderer is present.
namespace Aspose.Cells.Rendering
{
    public class SheetRender
    {
        /// <summary>
        /// This constructor always throws here, unlike in Aspose.Cells, which prepares the sheet
        /// for rendering.
        /// </summary>
        public SheetRender(Worksheet worksheet, ImageOrPrintOptions options)
        {
            throw StandInRenderer.NotAvailable("Aspose.Cells.Rendering.SheetRender");
        }

        public int PageCount { get; }

        public void ToImage(int pageIndex, string fileName)
        {
            throw StandInRenderer.NotAvailable("Aspose.Cells.Rendering.SheetRender.ToImage");
        }
    }
}
