// Stand-in for the vendor framework's licence manager. Licence checks stay in force: this machine holds no licences,
// so the run-licence provider refuses every allocation.
namespace Torderel.Framework.Licensing
{
    using Torderel.Framework.PlugInModel;

    [Service(typeof(ILicenseManager))]
    public sealed class LicenseManager : ILicenseManager
    {
        private readonly RunLicenseProvider provider = new RunLicenseProvider();

        public IRunLicenseProvider GetRunLicenseProvider() => this.provider;

        private sealed class RunLicenseProvider : IRunLicenseProvider
        {
            public IRunLicense Allocate(FeatureKey featureKey)
                => new RunLicense(featureKey, new LicenseErrorInfo("Torderel.Framework.Licensing.NotLicensed", "No run licence of the feature " + featureKey + " is available: not licensed."));

            public void Free(IRunLicense runLicense)
            {
            }
        }

        private sealed class RunLicense : IRunLicense
        {
            public RunLicense(FeatureKey featureKey, LicenseErrorInfo errorInfo)
            {
                this.FeatureKey = featureKey;
                this.ErrorInfo = errorInfo;
            }

            public FeatureKey FeatureKey { get; }

            public bool IsAllocated => false;

            public LicenseErrorInfo ErrorInfo { get; }
        }
    }
}
