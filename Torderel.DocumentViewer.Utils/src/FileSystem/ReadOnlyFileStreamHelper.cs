/*
 * Opens an existing file for reading while still letting other handles read and write it.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils.FileSystem
{
    public static class ReadOnlyFileStreamHelper
    {
        public static FileStream Open(string filename) => new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
    }
}
