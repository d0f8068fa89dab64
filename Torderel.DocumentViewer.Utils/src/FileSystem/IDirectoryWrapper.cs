/*
 * Puts directory existence checks, pattern-based file listing and directory creation behind an
 * interface, so implementations can be swapped.
 */
using System.Collections.Generic;

namespace Torderel.DocumentViewer.Utils.FileSystem
{
  /// <summary>
  /// A wrapper for all classes from System.IO.Directory.
  /// </summary>
  public interface IDirectoryWrapper
  {
    bool Exists(string path);
    
    IEnumerable<string> GetFiles(string path, string searchPattern);

    void CreateDirectory(string pathToTempDirectory);
	}
}
