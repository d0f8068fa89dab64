/*
 * Windows and system folders of this machine (TorriRio.CGlobalVars.GetWindowsDir/GetWindowsSysDir).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface ISystemInformationProvider
    {
        string WindowsDirectory { get; }

        string SystemDirectory { get; }
    }
}
