/*
 * Prepares the "save as" dialog for a document part: the extension comes from the file type (for
 * DTA/SEPA files from the file's URL or name, since those keep their own extension), the filter
 * offers that type's extensions and all files, and the file name is the part's or "Document.<ext>".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Controls.FileDialogs
{
    /// <summary>
    /// Builds a preconfigured save dialog for a document part, taking each dialog from a factory so
    /// a substitute can be supplied. The extension is worked out first and then feeds both the
    /// default extension and the filter, whose type entry always comes before the all-files entry.
    /// An empty extension leaves only the all-files entry.
    /// </summary>
    public class FileDialogHelper
    {
        private const string AllFilesFilter = "| All files (*.*) | *.*;";

        private static readonly IDictionary<FileType, string> Descriptions = new Dictionary<FileType, string>
        {
            { FileType.Jpeg, "JPEG Image File" }
        };

        private readonly Func<ISaveFileDialog> _saveFileDialogFactory;

        public FileDialogHelper()
            : this(() => new SaveFileDialogWrapper())
        {
        }

        public FileDialogHelper(Func<ISaveFileDialog> saveFileDialogFactory)
        {
            // Invoked once per GetSaveFileDialogForFile call, so every call gets a fresh dialog.
            _saveFileDialogFactory = saveFileDialogFactory;
        }

        public ISaveFileDialog GetSaveFileDialogForFile(FileDefinition fileDefinition)
        {
            var extension = GetExtension(fileDefinition);
            var dialog = _saveFileDialogFactory();

            dialog.AddExtension = true;
            dialog.DefaultExt = extension;
            dialog.Filter = GetFilter(fileDefinition, extension) + AllFilesFilter;
            dialog.FileName = fileDefinition.FileName ?? "Document." + extension;

            return dialog;
        }

        private static string GetExtension(FileDefinition fileDefinition)
        {
            // Type-derived extensions come with a leading dot, which DefaultExt and the patterns
            // must not carry.
            if (!fileDefinition.IsDtaSepa)
                return fileDefinition.FileType.ToFileExtension().TrimStart('.');

            if (fileDefinition.FileUrl != null)
                return FileDefinition.ConvertUrlToExtension(fileDefinition.FileUrl.OriginalString);

            // With neither a URL nor a name, the extension is empty and the filter falls back to
            // all files only.
            return fileDefinition.FileName != null ? FileDefinition.ConvertUrlToExtension(fileDefinition.FileName) : string.Empty;
        }

        private static string GetFilter(FileDefinition fileDefinition, string extension)
        {
            // Without an extension there is no type entry to offer.
            if (string.IsNullOrEmpty(extension))
                return string.Empty;

            IList<string> extensions = new List<string> { extension };
            var description = extension.ToUpperInvariant() + " file";

            if (!fileDefinition.IsDtaSepa)
            {
                var fileType = fileDefinition.FileType;
#pragma warning disable 618
                // Collects every supported extension that maps back to this file type, so
                // equivalent spellings share one filter entry.
                var mapped = FileTypeHelper.GetSupportedFileExtensions()
                                           .Select(e => e.TrimStart('.'))
                                           .Where(e => FileDefinition.ToFileType(e) == fileType)
                                           .ToList();
#pragma warning restore 618
                // If nothing maps back, the single computed extension is kept.
                if (mapped.Any())
                    extensions = mapped;
                if (Descriptions.TryGetValue(fileType, out var known))
                    description = known;
            }

            var patterns = string.Join("; ", extensions.Select(e => "*." + e));
            // For example, "abc" with no mapping and no description gives "ABC file (*.abc) |
            // *.abc;".
            return $"{description} ({patterns}) | {patterns};";
        }
    }
}
