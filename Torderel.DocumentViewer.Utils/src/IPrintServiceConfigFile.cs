/*
 * Writes a document to print into a configuration file, gives its file name, and reads file types
 * and paths back from it.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Utils
{
  public interface IPrintServiceConfigFile
  {
    IEnumerable<FileTypeAndPath> Read(string pathToConfigFile);

    string GetFilename();

    void Write(IDocument documentToPrint);
  }
}
