// Stand-in for the workplace's installed-environment manager: the editions come from the appSettings or environment
// variables "Torderel.Arbeitsplatz.IEO.<Edition>" = "true" (IsPhantasyPro, IsCompanyStructures, IsEOComfort,
// IsEOComfortPro, IsEOClassic, IsEOClassicPro, IsKammernUndVerbaende,
// IsVoGSPro, IsTaxConsultingBusiness, IsCompanyBusiness); an edition not named is not installed. A host registers it as IInstalledEnvironmentManager.
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services
{
    using System;
    using System.Configuration;

    public class InstalledEnvironmentManager : IInstalledEnvironmentManager, IInstalledEnvironment
    {
        public bool IsPhantasyPro => IsSet(nameof(IsPhantasyPro));

        public bool IsCompanyStructures => IsSet(nameof(IsCompanyStructures));

        public bool IsEOComfort => IsSet(nameof(IsEOComfort));

        public bool IsEOComfortPro => IsSet(nameof(IsEOComfortPro));

        public bool IsEOClassic => IsSet(nameof(IsEOClassic));

        public bool IsEOClassicPro => IsSet(nameof(IsEOClassicPro));

        public bool IsKammernUndVerbaende => IsSet(nameof(IsKammernUndVerbaende));

        public bool IsVoGSPro => IsSet(nameof(IsVoGSPro));

        public bool IsTaxConsultingBusiness => IsSet(nameof(IsTaxConsultingBusiness));

        public bool IsCompanyBusiness => IsSet(nameof(IsCompanyBusiness));

        /// <summary>From "Torderel.Arbeitsplatz.IEO.MasterActiveDMS" like the editions; "NoActiveDMS" where not set.</summary>
        public string MasterActiveDMS => Read(nameof(MasterActiveDMS)) ?? "NoActiveDMS";

        public IInstalledEnvironment GetInstalledEnvironment() => this;

        private static bool IsSet(string edition) => string.Equals(Read(edition), "true", StringComparison.OrdinalIgnoreCase);

        private static string Read(string key)
        {
            var name = "Torderel.Arbeitsplatz.IEO." + key;
            var value = ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(value))
            {
                value = Environment.GetEnvironmentVariable(name);
            }

            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
