/*
 * Builds a sample ConvertParameter that targets page 1 of a test file of the given type, with its
 * page parameter built by PageParameterStubGenerator.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.TestFramework.StubGenerators
{
    public static class ConvertParameterStubGenerator
    {
        public static ConvertParameter CreateInstance(FileType sourceFileType)
        {
            var param = new ConvertParameter
            {
                PageNumber = 1,
                PageParameter = PageParameterStubGenerator.CreateInstance(sourceFileType)
            };

            return param;
        }
    }
}
