// Stand-in for Aspose.Words.Saving.ImagePixelFormat.
namespace Aspose.Words.Saving
{
    /// <summary>
    /// Only two of Aspose.Words' pixel formats.
    /// </summary>
    public enum ImagePixelFormat
    {
        Format24BppRgb,
        Format32BppArgb,
    }
}
