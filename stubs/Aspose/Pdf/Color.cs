// Stand-in for Aspose.Pdf.Color.
namespace Aspose.Pdf
{
    public class Color
    {
        public double A { get; set; }
        public System.Drawing.Color Rgb { get; set; }

        public System.Drawing.Color ToRgb() => Rgb;
    }
}
