// Stand-in for the vendor framework's real-time tracing component numbers (second part of an OPCode).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public static class OPComponent
    {
        public const long SharedLayer = 2;
    }
}
