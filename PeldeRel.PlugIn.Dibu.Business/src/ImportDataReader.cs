/*
 * Reads an index file into a lazily evaluated sequence of import records. Only the existence check
 * runs at call time; the XML is opened, parsed and converted one dokument element at a time as the
 * caller enumerates. File names are resolved against the index file's directory on the way out.
 * Errors in a record or file name therefore surface during enumeration, after earlier records have
 * already been returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
    [Service(typeof(IImportDataReader))]
    public class ImportDataReader : IImportDataReader
    {
        public IEnumerable<DibuImportData> ReadImportData(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Index file not found: " + path);
            }

            var directoryName = Path.GetDirectoryName(path);
            var indexData = StreamDocumentElements(path).Select(ImportDataBuilder.BuildImportData);
            return MakeFullQualifiedFileNames(indexData, directoryName);
        }

        /// <summary>
        /// Names that resolve outside the directory throw; for example, directory C:\import with
        /// name ..\x.pdf resolves to C:\x.pdf. Rooted names are caught too, because Path.Combine
        /// returns them unchanged.
        /// </summary>
        private static IEnumerable<DibuImportData> MakeFullQualifiedFileNames(IEnumerable<DibuImportData> rawImportData, string directoryName)
        {
            foreach (var dibuImportData in rawImportData)
            {
                foreach (var dibuFileInfo in dibuImportData.Files)
                {
                    var combinedPath = Path.Combine(directoryName, dibuFileInfo.Path);

                    if (!IsInsideDirectory(directoryName, combinedPath))
                    {
                        throw new DibuException("Der Dateiname '" + dibuFileInfo.Path + "' liegt außerhalb des Importverzeichnisses");
                    }

                    dibuFileInfo.Path = combinedPath;
                }

                yield return dibuImportData;
            }
        }

        private static bool IsInsideDirectory(string directoryName, string filePath)
        {
            var baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(directoryName) ? "." : directoryName);
            // The trailing separator keeps a sibling such as C:\import2 from matching the prefix
            // C:\import; the comparison ignores case.
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(filePath).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<XElement> StreamDocumentElements(string path)
        {
            // DTDs are rejected and no resolver is used for external resources.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(path, settings))
            {
                // XNode.ReadFrom leaves the reader on the node after the element, which may
                // already be the next dokument. The name is checked first because ReadToFollowing
                // would otherwise skip past that element.
                while (reader.Name == "dokument" || reader.ReadToFollowing("dokument"))
                {
                    yield return (XElement)XNode.ReadFrom(reader);
                }
            }
        }
    }
}
