/*
 * Copies a document stream into a new temp file with the given extension and returns its path.
 */
using System.IO;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Utils
{
    public class StreamDownloader : IStreamDownloader
    {
        public string LoadDocumentFromStreamToFile(Stream stream, string fileExtension)
        {
            var path = PrefixFilepathGenerator.FromEmptyPrefix().Generate(fileExtension);
            using (var file = File.Create(path))
            {
                stream.CopyTo(file);
            }
            return path;
        }
    }
}
