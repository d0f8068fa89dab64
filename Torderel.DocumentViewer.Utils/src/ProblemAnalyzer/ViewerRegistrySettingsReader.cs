/*
 * Reads the analyze-mode switch from the current user's registry hive on every access;
 * AnalyzerHelper caches the result.
 */
#region

using Microsoft.Win32;

#endregion

namespace Torderel.DocumentViewer.Utils.ProblemAnalyzer
{
    public static class ViewerRegistrySettingsReader
    {
        #region general definitions

        private const string DocumentViewerSubKey = @"Software\DocumentViewer";

        #endregion

        public static bool IsAnalyzeModeEnabled
        {
            get
            {
                using var readRegistrySubKey = Registry.CurrentUser.OpenSubKey(DocumentViewerSubKey);
                var analyzeMode = readRegistrySubKey?.GetValue(@"IsAnalyzeModeEnabled");
                // A missing key or value gives false. Otherwise the value must be a string that
                // bool.TryParse accepts, such as "True".
                return analyzeMode is not null && bool.TryParse((string)analyzeMode, out var value) && value;
            }
        }
    }
}
