// Stand-in for the vendor framework's licensing: the result of a run-licence allocation.
namespace Torderel.Framework.Licensing
{
    public interface IRunLicense
    {
        FeatureKey FeatureKey { get; }

        bool IsAllocated { get; }

        LicenseErrorInfo ErrorInfo { get; }
    }
}
