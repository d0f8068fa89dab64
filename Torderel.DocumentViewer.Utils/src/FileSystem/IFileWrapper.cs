/*
 * Puts file copying, existence checks, text reads and writes, byte writes, deletion and making a
 * file writable behind an interface, so implementations can be swapped.
 */
namespace Torderel.DocumentViewer.Utils.FileSystem
{
  /// <summary>
  /// A wrapper for all classes from System.IO.File.
  /// </summary>
  public interface IFileWrapper
  {
    void Copy(string source, string destination);
    bool Exists(string path);
    void WriteAllText(string path, string content);

    string ReadAllText(string path);

    void MakeWritable(string path);

    void Delete(string path);

    void WriteAllBytes(string path, byte[] content);
	}
}
