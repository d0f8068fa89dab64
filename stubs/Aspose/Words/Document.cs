// Stand-in for Aspose.Words.Document: keeps text written by DocumentBuilder; no reader or renderer for document files is present.
using System.IO;
using System.Text;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public class Document
    {
        internal Document()
        {
        }

        public Document(Stream stream)
        {
            throw StandInRenderer.NotAvailable("Aspose.Words.Document");
        }

        internal StringBuilder Text { get; } = new StringBuilder();

        public int PageCount => throw StandInRenderer.NotAvailable("Aspose.Words.Document.PageCount");

        public void Save(string fileName, SaveFormat saveFormat)
        {
            throw StandInRenderer.NotAvailable("Aspose.Words.Document.Save");
        }

        public void Save(string fileName, SaveOptions saveOptions)
        {
            throw StandInRenderer.NotAvailable("Aspose.Words.Document.Save");
        }
    }
}
