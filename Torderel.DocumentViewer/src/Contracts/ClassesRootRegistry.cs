/*
 * Reads MIME information from HKEY_CLASSES_ROOT in two directions. An extension's key, such as
 * ".pdf", is read for its "Content Type" value, and a key under MIME\Database\Content Type named
 * after a MIME type is read for its "Extension" value. Both go through GetValue, which turns a
 * missing key or value and access or I/O errors into null, so each public method applies its own
 * default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Win32;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// Helper class to retrieve mime type and extension from windows registry
    /// </summary>
    [SuppressMessage("Style", "IDE1006", Justification = "strings taken from windows registry")]
    internal static class ClassesRootRegistry
    {
        private const string ContentTypeKeyName = "Content Type";
        private const string ExtensionTypeKeyName = "Extension";
        private const string MimeDatabaseContentType = @"MIME\Database\Content Type\";

        public const string ApplicationUnknownMimeType = "application/unknown";

        /// <summary>
        /// Get the extension for a mime type from windows registry
        /// </summary>
        /// <param name="mimeType">the mime type for which to retrieve the file types for</param>
        /// <returns>the extension of the file type</returns>
        public static string GetExtensionFromRegistry( string mimeType )
        {
            // A null MIME type gives null, while a missing registry value gives an empty string;
            // callers testing with string.IsNullOrEmpty treat both as "no extension".
            if (mimeType == null) return null;
            string extension = GetValue( ExtensionTypeKeyName, MimeDatabaseContentType + mimeType );
            if (extension == null) return String.Empty;
            return extension;
        }

        /// <summary>
        /// Get the mime type for an extension from windows registry
        /// </summary>
        /// <param name="extension">The extension for which to retrieve the mime type</param>
        /// <returns>the mime type of the file extension</returns>
        public static string GetMimeTypeFromRegistry( string extension )
        {
            string mimeType = extension != null
                ? GetValue( ContentTypeKeyName, extension )
                : ApplicationUnknownMimeType;

            // A null extension and a missing value both end as "application/unknown", so the
            // result is never null.
            return mimeType ?? ApplicationUnknownMimeType;
        }

        private static string GetValue( string valueName, string subKey )
        {
            try
            {
                // OpenSubKey without a writable flag opens the key read-only, and the using block
                // closes it; a missing key is null, which the null-conditional calls turn into a
                // null result.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey( subKey ))
                {
                    object value = key?.GetValue( valueName );

                    return value?.ToString();
                }
            }
            catch (Exception ex)
            {
                // Only these exception types count as "no value"; any other is rethrown with
                // throw;, which keeps its original stack trace.
                switch (ex)
                {
                    case ObjectDisposedException _:
                    case System.Security.SecurityException _:
                    case UnauthorizedAccessException _:
                    case IOException _:
                    case KeyNotFoundException _:
                        return null;
                    default:
                        throw;
                }
            }
        }
    }
}
