// Stand-in for Aspose.Cells.Drawing.ImageType.
namespace Aspose.Cells.Drawing
{
    public enum ImageType
    {
        Tiff,
        Png,
        Jpeg,
    }
}
