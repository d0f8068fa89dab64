// Stand-in for the DMS base's real-time tracing sub-areas (application part of an OPCode).
namespace Torderel.DmsBase.OpCodes
{
    public enum SubArea
    {
        None = 0,
        DmsWorkItem = 1,
    }
}
