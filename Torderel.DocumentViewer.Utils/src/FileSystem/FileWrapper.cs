/*
 * Forwards each file operation directly to System.IO.File behind IFileWrapper, so code depending
 * on the interface can be given a substitute. None of the methods catch exceptions: missing files,
 * locked files and denied access surface exactly as the File class reports them.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils.FileSystem
{
    /// <summary>
    /// Wraps the File class of .NET framework.
    /// </summary>
    public class FileWrapper : IFileWrapper
    {
        /// <summary>
        /// Copies an existing file to a new file. Overwriting a file of the same name is not allowed.
        /// </summary>
        /// <param name="source">The file to copy.</param>
        /// <param name="destination">The name of the destination file. This cannot be a directory.</param>
        public void Copy(string source, string destination)
        {
            File.Copy(source, destination);
        }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="path">The file to check.</param>
        /// <returns>true if the caller has the required permissions and <paramref name="path" /> contains the name of an existing file; otherwise, false. This method also returns false if <paramref name="path" /> is null, an invalid path, or a zero-length string. If the caller does not have sufficient permissions to read the specified file, no exception is thrown and the method returns false regardless of the existence of <paramref name="path" />.</returns>
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void WriteAllText(string path, string content)
        {
            // Creates the file, or replaces its whole content if it already exists.
            File.WriteAllText(path, content);
        }

        public void WriteAllBytes(string path, byte[] content)
        {
            File.WriteAllBytes(path, content);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Um das Schreiben der Datei zu erlauben, das Attribut 'Read-Only' explizit vom Attribut-Feld der Datei entfernen.
        /// </summary>
        public void MakeWritable(string path)
        {
            // Clears only the ReadOnly bit and keeps all other attributes, so ReadOnly | Archive
            // becomes Archive. File.Delete fails on a read-only file, so call this before Delete
            // for such files.
            var attributesWithoutReadOnly = File.GetAttributes(path) & ~FileAttributes.ReadOnly;
            File.SetAttributes(path, attributesWithoutReadOnly);
        }

        public void Delete(string path)
        {
            // File.Delete does not throw when the file is already missing.
            File.Delete(path);
        }
    }
}
