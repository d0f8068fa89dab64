/*
 * Describes one file for the viewer: where it is (a URL or a stream), what it is called, and its
 * type. It also keeps the first URL and name it was given. The first value set for FileUrl or
 * FileName is stored as the original too, unless an original was set before, and the Original
 * getters fall back to the current values. FileType is derived from the URL's text when read while
 * still Unknown. The static helpers split URLs or paths by text alone, so they also work for files
 * that do not exist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// Defines a file location and its type
    /// </summary>
    public class FileDefinition
    {
        private Uri _originalFileUrl;
        private Uri _fileUrl;
        /// <summary>
        /// Unknown (0) also means "not yet determined", so the getter derives the type anew on each
        /// read while it stays Unknown.
        /// </summary>
        private FileType _fileType;
        private string _originalFileName;
        private string _fileName;

        /// <summary>
        /// Gets or sets a value indicating whether [is dta sepa].
        /// </summary>
        /// <value><c>true</c> if [is dta sepa]; otherwise, <c>false</c>.</value>
        public bool IsDtaSepa { get; set; }

        /// <summary>
        /// Gets a value indicating whether [use original file for open in external application].
        /// </summary>
        /// <value><c>true</c> if [use original file for open in external application]; otherwise, <c>false</c>.</value>
        public bool UseOriginalFileForOpenInExternalApplication { get; set; }

        /// <summary>
        /// Gets or sets the file URL at the time of instantiation.
        /// </summary>
        public Uri OriginalFileUrl
        {
            // Falls back to the current URL, so it is null only while no URL has been set at all.
            get => _originalFileUrl ?? FileUrl;
            set => _originalFileUrl = value;
        }

        /// <summary>
        /// Gets or sets the URL of the file.
        /// </summary>
        public Uri FileUrl
        {
            get => _fileUrl;

            set
            {
                // Only the first assignment fills the original; later ones change only FileUrl. An
                // OriginalFileUrl set beforehand is kept.
                if (_originalFileUrl == null)
                {
                    _originalFileUrl = value;
                }

                _fileUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the file's type
        /// </summary>
        public FileType FileType
        {
            get
            {
                // An explicitly set type wins; derivation runs only while the field is Unknown and
                // a URL exists, and a derived Unknown is stored again as Unknown, so the next read
                // tries again.
                if (_fileType == FileType.Unknown && FileUrl != null)
                {
                    // test the type with a method of string, not file so that non existing files get the right type, too
                    string urlString = FileUrl.OriginalString;

                    // extract last '.'
                    int dotPos = urlString.LastIndexOf( ".", StringComparison.InvariantCulture );

                    string extension = "." + urlString.Substring( dotPos + 1 );

                    _fileType = FileTypeHelper.GetFileType( extension );
                }

                return _fileType;
            }

            set => _fileType = value;
        }

        /// <summary>
        /// Gets or sets a definition of a file origin
        /// </summary>
        public FileSourceType FileSourceType { get; set; }

        /// <summary>
        /// Gets or sets a definition of the input stream
        /// </summary>
        public Stream InputStream { get; set; }

        /// <summary>
        /// Gets or sets the name of the file at the time of instantiation.
        /// </summary>
        public string OriginalFileName
        {
            get => _originalFileName ?? FileName;
            set => _originalFileName = value;
        }

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "Must not be a URI." )]
        public string FileName
        {
            get
            {
                if (FileUrl == null && _fileName == null)
                {
                    return null;
                }

                // An explicit name wins; otherwise the last segment of the URL text is used, e.g.
                // "C:\Belege\Rechnung.pdf" → "Rechnung.pdf". That derived name is computed on
                // every read and not stored.
                return _fileName ?? ConvertUrlToFileName( FileUrl.OriginalString );
            }

            set
            {
                // As with FileUrl, the first name set becomes the original unless one was set
                // before.
                if (_originalFileName == null)
                {
                    _originalFileName = value;
                }

                _fileName = value;
            }
        }

        /// <summary>
        /// Gets the supported file extensions
        /// </summary>
        /// <returns></returns>
        [Obsolete( "This method will be deleted in future versions." )]
        public static IEnumerable<string> GetSupportedFileExtensions()
        {
            // Removes the first . from the string (.jpg -> jpg, ...)
            //	to keep backwards compatibility
            return FileTypeHelper.GetSupportedFileExtensions().Select( s => s.Substring( 1 ) );
        }

        /// <summary>
        /// Get the file type for a specific extension
        /// </summary>
        /// <param name="extension">The file extension</param>
        /// <returns>File type</returns>
        [Obsolete( "This method will be deleted in future versions." )]
        public static FileType ToFileType( string extension )
        {
            // Adds the dot ExtensionMap expects, so "pdf" → ".pdf" → Pdf, while ".pdf" becomes
            // "..pdf" and gives Unknown.
            return ExtensionMap.GetFileType( "." + extension );
        }

        /// <summary>
        /// Converts a certain URL into a file name
        /// </summary>
        /// <param name="url">The url for which to retrieve the file name for</param>
        /// <returns>the file name i.e. itemname.extension</returns>
        public static string ConvertUrlToFileName( string url )
        {
            string[] splitUrl = url.Split( new[] { "/", @"\" }, StringSplitOptions.RemoveEmptyEntries );
            if (splitUrl.Length == 0)
            {
                // Reached only when the text is empty or holds nothing but separators, e.g. "/".
                return string.Empty;
            }

            return splitUrl[splitUrl.Length - 1];
        }

        /// <summary>
        /// Converts a certain URL into a file name
        /// </summary>
        /// <param name="url">The url for which to retrieve the file name for</param>
        /// <returns>the file name i.e. extension</returns>
        public static string ConvertUrlToExtension( string url )
        {
            url = ConvertUrlToFileName( url );
            // Empty entries are dropped, so "Rechnung..pdf" → "pdf" and "archiv.tar.gz" → "gz".
            // ".hidden" leaves a single part and gives an empty string. Unlike ExtensionMap keys,
            // the result has no dot.
            string[] splitFileName = url.Split( new[] { "." }, StringSplitOptions.RemoveEmptyEntries );
            if (splitFileName.Length < 2)
            {
                return string.Empty;
            }

            return splitFileName[splitFileName.Length - 1];
        }
    }
}
