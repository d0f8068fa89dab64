// Stand-in for Aspose.Slides.Presentation: no presentation reader is present, so opening a file fails.
using System;
using Aspose.Slides.Export;

namespace Aspose.Slides
{
    public class Presentation : IDisposable
    {
        public Presentation()
        {
            Slides.AddClone(new Slide());
        }

        /// <summary>
        /// Opening a file and Save always throw here, while Aspose.Slides loads and writes the
        /// file.
        /// </summary>
        public Presentation(string fileName)
        {
            throw StandInRenderer.NotAvailable("Aspose.Slides.Presentation");
        }

        public SlideCollection Slides { get; } = new SlideCollection();

        public SlideSize SlideSize { get; } = new SlideSize();

        public void Save(string fileName, SaveFormat format)
        {
            throw StandInRenderer.NotAvailable("Aspose.Slides.Presentation.Save");
        }

        public void Dispose()
        {
        }
    }
}
