/*
 * Immutable description of one e-mail attachment: the full file path, the name shown in the mail,
 * and its MIME type.
 */
namespace Torderel.DocumentViewer.Controls.Mailing
{
    internal class Attachment
    {
        public string PathToFile { get; private set; }
        public string Filename { get; private set; }
        public string MimeType { get; private set; }

        public Attachment(string pathToFile, string filename, string mimeType)
        {
            PathToFile = pathToFile;
            Filename = filename;
            MimeType = mimeType;
        }
    }
}
