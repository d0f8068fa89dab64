/*
 * Builds a sample ConvertParameter for page 1, like ConvertParameterStubGenerator, but takes its
 * page parameter from ServicePageParameterStubGenerator, which derives the same file name and
 * type.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.TestFramework.StubGenerators
{
    public static class ServiceConvertParameterStubGenerator
    {
        public static ConvertParameter CreateInstance(FileType sourceFileType)
        {
            var param = new ConvertParameter
            {
                PageParameter = ServicePageParameterStubGenerator.CreatePageParameterInstance(sourceFileType),
                PageNumber = 1
            };

            return param;
        }
    }
}
