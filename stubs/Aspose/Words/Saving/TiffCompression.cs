// Stand-in for Aspose.Words.Saving.TiffCompression.
namespace Aspose.Words.Saving
{
    public enum TiffCompression
    {
        None,
        Lzw,
    }
}
