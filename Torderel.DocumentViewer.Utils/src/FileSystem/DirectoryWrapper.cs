/*
 * Passes existence checks, file listing and directory creation straight to System.IO.Directory, so
 * DirectoryFilepathGenerator can be given a substitute IDirectoryWrapper.
 */
using System.Collections.Generic;
using IO = System.IO;

namespace Torderel.DocumentViewer.Utils.FileSystem
{
    internal class DirectoryWrapper : IDirectoryWrapper
    {
        public bool Exists(string path) => IO.Directory.Exists(path);

        public IEnumerable<string> GetFiles(string path, string searchPattern) => IO.Directory.GetFiles(path, searchPattern);

        public void CreateDirectory(string pathToTempDirectory) => IO.Directory.CreateDirectory(pathToTempDirectory);
    }
}
