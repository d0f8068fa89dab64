// Stand-in for Aspose.Cells.Rendering.ImageOrPrintOptions.
using Aspose.Cells.Drawing;

namespace Aspose.Cells.Rendering
{
    /// <summary>
    /// These settings are only stored here, because SheetRender throws before it reads any of them.
    /// </summary>
    public class ImageOrPrintOptions
    {
        public SaveFormat SaveFormat { get; set; }
        public ImageType ImageType { get; set; }
        public TiffCompression TiffCompression { get; set; }
        public int HorizontalResolution { get; set; }
        public int VerticalResolution { get; set; }
    }
}
