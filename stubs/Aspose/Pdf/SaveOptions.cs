// Stand-in for Aspose.Pdf.SaveOptions.
namespace Aspose.Pdf
{
    public abstract class SaveOptions
    {
    }
}
