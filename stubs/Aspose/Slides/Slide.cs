// Stand-in for an Aspose.Slides slide.
using System.Drawing;

namespace Aspose.Slides
{
    public class Slide
    {
        public Bitmap GetThumbnail(Size size)
        {
            throw StandInRenderer.NotAvailable("Aspose.Slides.Slide.GetThumbnail");
        }
    }
}
