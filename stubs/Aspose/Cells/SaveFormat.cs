// Stand-in for Aspose.Cells.SaveFormat.
namespace Aspose.Cells
{
    public enum SaveFormat
    {
        TIFF,
        Pdf,
    }
}
