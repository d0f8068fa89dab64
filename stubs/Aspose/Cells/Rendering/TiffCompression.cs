// Stand-in for Aspose.Cells.Rendering.TiffCompression.
namespace Aspose.Cells.Rendering
{
    public enum TiffCompression
    {
        CompressionNone,
        /// <summary>
        /// Only two of the Aspose.Cells TIFF compression choices are declared here.
        /// </summary>
        CompressionLZW,
    }
}
