/*
 * File services (TorriRio.CGlobalVars.FileExists).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IFileServicesProvider
    {
        /// <summary>
        /// Checks a file; directories go to IDirectoryServicesProvider.Exists.
        /// </summary>
        bool Exists(string fileName);
    }
}
