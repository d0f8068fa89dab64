// Stand-in for the workplace's installed-environment manager: the editions come from the appSettings or environment
// variables "Torderel.Arbeitsplatz.IEO.<Edition>" = "true" (IsPhantasyPro, IsCompanyStructures, IsEOComfort,
// IsEOComfortPro); an edition not named is not installed. A host registers it as IInstalledEnvironmentManager.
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

        public IInstalledEnvironment GetInstalledEnvironment() => this;

        private static bool IsSet(string edition)
        {
            var name = "Torderel.Arbeitsplatz.IEO." + edition;
            var value = ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(value))
            {
                value = Environment.GetEnvironmentVariable(name);
            }

            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
