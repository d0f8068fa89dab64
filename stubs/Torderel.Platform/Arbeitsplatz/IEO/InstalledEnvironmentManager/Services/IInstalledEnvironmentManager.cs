// Stand-in for the workplace's installed-environment manager service (Torderel.Arbeitsplatz IEO): which editions of
// the products are installed on this machine.
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services
{
    public interface IInstalledEnvironmentManager
    {
        IInstalledEnvironment GetInstalledEnvironment();
    }
}
