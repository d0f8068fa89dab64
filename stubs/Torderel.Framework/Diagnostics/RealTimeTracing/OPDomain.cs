// Stand-in for the vendor framework's RealTimeTracing: the domain an operation code belongs to.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public enum OPDomain
    {
        None = 0,
        DocumentViewer,
        VW,
        Software,
        UnitTest,
    }
}
