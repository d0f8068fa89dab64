/*
 * The argument string handed to the print service: one "FileType:path" entry per document part,
 * joined with ":::"; a DTA/SEPA part is written with the type Unknown. Parse reads such a string
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Utils
{
    public class PrintServiceArguments : IPrintServiceArguments
    {
        private const string Separator = ":::";

        /// <summary>
        /// This delegate maps a document part to the file path stored in its entry. The
        /// parameterless constructor uses FileManagerBase.GetPathToFileFromActiveDocumentPart.
        /// </summary>
        private readonly Func<IDocumentPart, string> _pathOfDocumentPart;
        /// <summary>
        /// Entries build up across Add calls for the life of the instance, in the order they were
        /// added; Build does not clear them.
        /// </summary>
        private readonly List<FileTypeAndPath> _entries = new List<FileTypeAndPath>();

        public PrintServiceArguments() : this(FileManagerBase.GetPathToFileFromActiveDocumentPart)
        {
        }

        public PrintServiceArguments(Func<IDocumentPart, string> pathOfDocumentPart)
        {
            _pathOfDocumentPart = pathOfDocumentPart;
        }

        public void Add(IDocumentPart documentPart)
        {
            // A DTA/SEPA part's own file type is replaced with Unknown, so its entry still carries
            // its path but not its real type.
            var fileType = documentPart.FileDefinition.IsDtaSepa ? FileType.Unknown : documentPart.FileDefinition.FileType;
            _entries.Add(new FileTypeAndPath(fileType, _pathOfDocumentPart(documentPart)));
        }

        public string Build()
        {
            // With entries A and B the result is A:::B; with no entries it is the empty string.
            return string.Join(Separator, _entries.Select(entry => entry.ToArgument()));
        }

        public IEnumerable<FileTypeAndPath> Parse(string argumentString)
        {
            // Empty pieces are dropped, so an empty string, or one with a leading or doubled
            // separator, yields no empty entry. ToList splits the string once rather than on every
            // enumeration.
            return argumentString.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries).Select(argument => new FileTypeAndPath(argument)).ToList();
        }
    }
}
