// Stand-in for Aspose.Slides.SlideSize.
using System.Drawing;

namespace Aspose.Slides
{
    public class SlideSize
    {
        public SizeF Size { get; set; }
    }
}
