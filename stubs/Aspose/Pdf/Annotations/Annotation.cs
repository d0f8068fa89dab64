// Stand-in for Aspose.Pdf.Annotations.Annotation.
namespace Aspose.Pdf.Annotations
{
    public class Annotation
    {
        public string Contents { get; set; }
        /// <summary>
        /// This property can be set here, while in Aspose.Pdf it is read-only and fixed by the
        /// annotation subclass.
        /// </summary>
        public AnnotationType AnnotationType { get; set; }
        public Rectangle Rect { get; set; }
        public string FullName { get; set; }
        public Color Color { get; set; }
    }
}
