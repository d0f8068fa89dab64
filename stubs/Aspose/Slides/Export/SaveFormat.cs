// Stand-in for Aspose.Slides.Export.SaveFormat.
namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pdf,
    }
}
