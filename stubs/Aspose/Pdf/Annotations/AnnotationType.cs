// Stand-in for Aspose.Pdf.Annotations.AnnotationType.
namespace Aspose.Pdf.Annotations
{
    public enum AnnotationType
    {
        Text,
        FreeText,
    }
}
