// Stand-in for Aspose.Words.DocumentBuilder: appends lines to a new document.
namespace Aspose.Words
{
    public class DocumentBuilder
    {
        public Document Document { get; } = new Document();

        public void Writeln(string text)
        {
            Document.Text.AppendLine(text);
        }
    }
}
