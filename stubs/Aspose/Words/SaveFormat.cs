// Stand-in for Aspose.Words.SaveFormat.
namespace Aspose.Words
{
    public enum SaveFormat
    {
        Pdf,
        Tiff,
    }
}
