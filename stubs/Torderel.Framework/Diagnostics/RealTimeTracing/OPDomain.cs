// Stand-in for the framework's real-time tracing domains.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public enum OPDomain
    {
        None = 0,
        Dms = 1
    }
}
