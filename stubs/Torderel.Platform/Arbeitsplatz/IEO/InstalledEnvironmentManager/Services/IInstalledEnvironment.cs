// Stand-in for the workplace's installed environment: the product editions installed on this machine.
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services
{
    public interface IInstalledEnvironment
    {
        bool IsPhantasyPro { get; }

        bool IsCompanyStructures { get; }

        bool IsEOComfort { get; }

        bool IsEOComfortPro { get; }

        bool IsEOClassic { get; }

        bool IsEOClassicPro { get; }

        /// <summary>Whether the chambers and associations edition is installed.</summary>
        bool IsKammernUndVerbaende { get; }

        /// <summary>Whether the workflow product VoGS Pro is installed.</summary>
        bool IsVoGSPro { get; }

        /// <summary>Whether the tax-consulting edition is installed.</summary>
        bool IsTaxConsultingBusiness { get; }

        /// <summary>Whether the company edition is installed.</summary>
        bool IsCompanyBusiness { get; }

        /// <summary>The DMS that leads on this machine ("NoActiveDMS" where none).</summary>
        string MasterActiveDMS { get; }
    }
}
