/*
 * Builds sample ConvertParameter and PageParameter objects from a FileType and derives the test
 * file name the same way PageParameterStubGenerator does. Each public overload computes the name
 * and passes it to a private overload that fills in the object, and the ConvertParameter path
 * reuses the PageParameter path.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.TestFramework.StubGenerators
{
    public static class ServicePageParameterStubGenerator
    {
        public static ConvertParameter CreateConvertParameterInstance(FileType sourceFileType)
        {
            return CreateConvertParameterInstance("TestFileName." + (sourceFileType == FileType.Tiff ? "tif" : sourceFileType.ToString().ToLowerInvariant()), sourceFileType);
        }

        private static ConvertParameter CreateConvertParameterInstance(string fileNameWithExtension, FileType sourceFileType)
        {
            // PageNumber is left unset here, unlike ServiceConvertParameterStubGenerator, which
            // sets page 1.
            var param = new ConvertParameter() { PageParameter = CreatePageParameterInstance(fileNameWithExtension, sourceFileType) };

            return param;
        }

        public static PageParameter CreatePageParameterInstance(FileType sourceFileType)
        {
            return CreatePageParameterInstance("TestFileName." + (sourceFileType == FileType.Tiff ? "tif" : sourceFileType.ToString().ToLowerInvariant()), sourceFileType);
        }

        private static PageParameter CreatePageParameterInstance(string fileNameWithExtension, FileType sourceFileType)
        {
            var param = new PageParameter() { FileName = fileNameWithExtension, SourceFileType = sourceFileType };

            return param;
        }
    }
}
