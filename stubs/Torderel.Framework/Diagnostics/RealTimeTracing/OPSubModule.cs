// Stand-in for the vendor framework's real-time tracing sub-modules (a part below the module of an OPCode).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public enum OPSubModule
    {
        NA = 0,
    }
}
