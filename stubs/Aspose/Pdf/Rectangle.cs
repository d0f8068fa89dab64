// Stand-in for Aspose.Pdf.Rectangle.
namespace Aspose.Pdf
{
    public class Rectangle
    {
        public double LLX { get; set; }
        public double LLY { get; set; }
        public double URX { get; set; }
        public double URY { get; set; }
        public double Width => URX - LLX;
        public double Height => URY - LLY;
    }
}
