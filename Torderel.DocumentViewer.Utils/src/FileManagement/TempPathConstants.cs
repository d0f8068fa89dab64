/*
 * Fixes the temp folder layout: a DocumentViewer folder under the user's temp path, holding a
 * TempDocs subfolder for generated files.
 */
using System.IO;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    public static class TempPathConstants
    {
        public static readonly string PathToRootTempDirectory = Path.Combine(Path.GetTempPath(), "DocumentViewer");
        public static readonly string PathToTempDirectory = Path.Combine(PathToRootTempDirectory, "TempDocs");      
    }
}
