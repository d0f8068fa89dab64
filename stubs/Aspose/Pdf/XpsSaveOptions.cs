// Stand-in for Aspose.Pdf.XpsSaveOptions.
namespace Aspose.Pdf
{
    public class XpsSaveOptions : SaveOptions
    {
    }
}
