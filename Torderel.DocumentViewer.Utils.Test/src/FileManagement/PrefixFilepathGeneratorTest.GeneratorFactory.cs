/*
 * The rest of PrefixFilepathGeneratorTest: builds the generator under test with the class's shared
 * directory-wrapper mock, so no folder is created.
 */
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    public partial class PrefixFilepathGeneratorTest
    {
        private static PrefixFilepathGenerator CreatePrefixFilenameGenerator(string prefix)
        {
            return new PrefixFilepathGenerator(prefix, _directoryWrapperMock.Object);
        }
    }
}
