/*
 * One file of a print job: its file type and path, written as the argument "Type:path" and read
 * back from it (the path may hold further colons).
 */
using System;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Utils
{
    public class FileTypeAndPath
    {
        private const char Separator = ':';

        public FileTypeAndPath(FileType fileType, string path)
        {
            FileType = fileType;
            Path = path;
        }

        public FileTypeAndPath(string argument)
        {
            var index = argument.IndexOf(Separator);
            FileType = (FileType)Enum.Parse(typeof(FileType), argument.Substring(0, index));
            Path = argument.Substring(index + 1);
        }

        public FileType FileType { get; }

        public string Path { get; }

        public string ToArgument()
        {
            return FileType + Separator.ToString() + Path;
        }
    }
}
