// Stand-in for the vendor framework's real-time tracing layers (the application part of an OPCode by layer).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public enum Layer
    {
        Application = 1,
    }
}
