// Stand-in for the vendor framework's real-time tracing: marks a class that defines operation codes.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public interface IOPCodeDefinition
    {
    }
}
