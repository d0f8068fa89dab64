// Stand-in for the vendor framework's RealTimeTracing: marks a class that defines operation codes.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public interface IOPCodeDefinition
    {
    }
}
