/*
 * Declares one call that takes a stream and a file extension and returns a string.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils
{
  public interface  IStreamDownloader
  {
    string LoadDocumentFromStreamToFile(Stream stream, string fileExtension);
  }
}
