// Stand-in for Aspose.Pdf.Document: no PDF reader is present, so opening a file fails.
using System;
using System.IO;

namespace Aspose.Pdf
{
    public class Document : IDisposable
    {
        public Document(string fileName)
        {
            throw StandInRenderer.NotAvailable("Aspose.Pdf.Document");
        }

        public PageCollection Pages { get; } = new PageCollection();

        public void Save(Stream stream, SaveOptions saveOptions)
        {
            throw StandInRenderer.NotAvailable("Aspose.Pdf.Document.Save");
        }

        public void Dispose()
        {
        }
    }
}
