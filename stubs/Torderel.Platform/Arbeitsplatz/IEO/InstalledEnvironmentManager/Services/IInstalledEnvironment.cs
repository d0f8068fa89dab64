// Stand-in for the workplace's installed environment: the product editions installed on this machine.
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services
{
    public interface IInstalledEnvironment
    {
        bool IsPhantasyPro { get; }

        bool IsCompanyStructures { get; }

        bool IsEOComfort { get; }

        bool IsEOComfortPro { get; }
    }
}
