/*
 * Directory services (TorriRio.CGlobalVars.DirExists/GetTempPath).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDirectoryServicesProvider
    {
        /// <summary>
        /// Checks a directory; files are checked by IFileServicesProvider.Exists.
        /// </summary>
        bool Exists(string directoryName);

        string TempPath { get; }
    }
}
