/*
 * Builds a sample PageParameter whose file name extension and source file type agree, so tests get
 * a consistent request for any FileType.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.TestFramework.StubGenerators
{
    public static class PageParameterStubGenerator
    {
        public static PageParameter CreateInstance(FileType sourceFileType)
        {
            // Tif maps to the extension "tif", and every other type uses its enum name in lower
            // case as the extension.
            return CreateInstance("TestFileName." + (sourceFileType == FileType.Tiff ? "tif" : sourceFileType.ToString().ToLowerInvariant()), sourceFileType);
        }

        private static PageParameter CreateInstance(string fileNameWithExtension, FileType sourceFileType)
        {
            var param = new PageParameter() { FileName = fileNameWithExtension, SourceFileType = sourceFileType };

            return param;
        }
    }
}
