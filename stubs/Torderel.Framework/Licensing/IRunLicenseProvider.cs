// Stand-in for the vendor framework's licensing: allocates and frees run licences of features.
namespace Torderel.Framework.Licensing
{
    public interface IRunLicenseProvider
    {
        IRunLicense Allocate(FeatureKey featureKey);

        void Free(IRunLicense runLicense);
    }
}
