/*
 * Builds and starts the external export program as a hidden process whose standard output is
 * redirected as UTF-8. The process runs in the folder of the XML import file, which is passed as
 * an argument together with an optional start/count range.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PeldeRel.Migration.Workflow
{
  internal static class ProcessHelper
  {
    public static Process StartExportProcess(string exePath, string exportType, string xmlImportFilename, int? start = null, int? count = null)
    {
      var startInfo = GetProcessStartInfo(exePath, exportType, xmlImportFilename, start, count);
      return startInfo == null ? null : Process.Start(startInfo);
    }

    /// <summary>
    /// Returns null when the import path has no directory part, for example a bare file name,
    /// because no working directory can be derived from it.
    /// </summary>
    public static ProcessStartInfo GetProcessStartInfo(string exePath, string exportType, string xmlImportFilename, int? start = null, int? count = null)
    {
      var workingDirectory = Path.GetDirectoryName(xmlImportFilename);

      if (string.IsNullOrEmpty(workingDirectory))
      {
        return null;
      }

      // The range is appended only when both start and count are given. For example, type T, file
      // d\a.xml, start 0 and count 50 give the arguments T "d\a.xml" 0 50.
      string startEnd = start.HasValue && count.HasValue ? $" {start} {count}" : "";
      string arguments = $"{exportType} \"{xmlImportFilename}\"{startEnd}";

      return new ProcessStartInfo(exePath)
             {
               WorkingDirectory = workingDirectory,
               Arguments = arguments,
               RedirectStandardOutput = true,
               StandardOutputEncoding = Encoding.UTF8,
               UseShellExecute = false,
               CreateNoWindow = true
             };
    }
  }
}
