// Stand-in for Aspose.Words.Saving.PdfSaveOptions.
namespace Aspose.Words.Saving
{
    public class PdfSaveOptions : SaveOptions
    {
    }
}
